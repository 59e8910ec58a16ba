/*
 * Gives a two-letter language code and asks the Android activity, through JNI, to show its
 * reset-statistics dialog in that language. ShowDialogResetStatistic calls GetLanguage and passes
 * the code as a Java string. The activity's package path follows Define.freeVersion, as in
 * BurstlySDK.
 */
using UnityEngine;
using System;

public class InternalPlugin {

		public static string GetLanguage() {
				string language = "en";
				// On any other platform the device language is ignored and "en" is returned; on
				// Android, Chinese gives "zh" and an unlisted language such as Portuguese falls to
				// "en".
				if (Application.platform == UnityEngine.RuntimePlatform.Android) {
                    
						switch (Application.systemLanguage) {
						case SystemLanguage.English:
								language = "en";
								break;
						case SystemLanguage.French:
								language = "fr";
								break;
						case SystemLanguage.German:
								language = "de";
								break;
						case SystemLanguage.Italian:
								language = "it";
								break;
						case SystemLanguage.Japanese:
								language = "ja";
								break;
						case SystemLanguage.Korean:
								language = "ko";
								break;
						case SystemLanguage.Russian:
								language = "ru";
								break;
						case SystemLanguage.Spanish:
								language = "es";
								break;
						case SystemLanguage.Chinese:
								language = "zh";
								break;
						default:
								language = "en";
								break;
						}

				}
				return language;
		}

		public static void ShowDialogResetStatistic() {
			// If attaching fails, or the class or method is not found, the call ends with no
			// dialog and no error.
			if(AndroidJNI.AttachCurrentThread() == 0){
			
				string packageName = "";
				if (Define.freeVersion) {
					packageName = "com/dortador/spiderjackfree";
				} else {
					packageName = "com/dortador/spiderjack";
				}

				IntPtr classActivity = AndroidJNI.FindClass(packageName + "/SpiderJackActivity");
				if(classActivity.ToInt32() != 0){
					IntPtr method_ShowDialogResetStatistic = AndroidJNI.GetStaticMethodID(classActivity, "ShowDialogResetStatistic","(Ljava/lang/String;)V");
					if(method_ShowDialogResetStatistic.ToInt32() != 0){
						jvalue[] jValues = new jvalue[1];
						jValues[0] = new jvalue();
                        jValues[0].l = AndroidJNI.NewStringUTF(GetLanguage());
						AndroidJNI.CallStaticVoidMethod(classActivity, method_ShowDialogResetStatistic,jValues);
					}
				}
				
			}
			
		}
}
