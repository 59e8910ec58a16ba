using UnityEngine;

public class Define : Object {

#if UNITY_EDITOR
	public static bool debug = true;
#else
	public static bool debug = false;
#endif
	
#if KOREAN_BUILD
	public static bool koreanBuild = true;
#else
	public static bool koreanBuild = false;
#endif	

#if FULL_VERSION
	public static bool freeVersion = false;
#else
	public static bool freeVersion = true;
#endif
	
}
