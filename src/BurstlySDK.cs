/*
 * Turns a zone value into an ad type (1 for banner, 2 for interstitial) and an id, then hands both
 * through JNI to the static UnityShowAd method of the Android activity. Define.freeVersion picks
 * which package path that activity class is looked up under. The static timeBeforeDisplayAD is
 * shared: ShowView starts a 120-second wait on each interstitial it passes on, and Update counts
 * it down. Update runs only while an instance of this component is active in a scene.
 */
using UnityEngine;
using System;

/// <summary>
/// Banner values become type 1 and interstitial values type 2; BannerHide sends the banner type
/// with id 0.
/// </summary>
public enum BurstlyZoneId {
	BannerID1,
	BannerID2,
	BannerHide,
	
	InterstitialID1,
	InterstitialID2,
	InterstitialID3,
	InterstitialID4,
	InterstitialID5,
}

public class BurstlySDK : MonoBehaviour {
	/// <summary>
	/// Seconds, since Update subtracts Time.deltaTime; starting at 0 lets the first interstitial
	/// through.
	/// </summary>
	public static float timeBeforeDisplayAD = 0;
	
	// Called by the engine every frame: the interstitial cooldown runs out.
	void Update() {
		if (timeBeforeDisplayAD > 0) {
			timeBeforeDisplayAD -= Time.deltaTime;
		}
	}
	
    public static void ShowView(BurstlyZoneId burstlyZoneId) {
		
		// JNI calls need this thread attached to the Java VM; a non-zero result skips the request
		// silently.
		if(AndroidJNI.AttachCurrentThread() == 0){
			
			string packageName = "";
			if (Define.freeVersion) {
				packageName = "com/dortador/spiderjackfree";
			} else {
				packageName = "com/dortador/spiderjack";
			}
			
			IntPtr classActivity = AndroidJNI.FindClass( packageName + "/SpiderJackActivity");
			if( classActivity.ToInt32() != 0 ) {

				// Both stay 0 for a value outside the enum, which sends type 0, id 0 and starts no
				// wait.
				int adType = 0;
				int adId = 0;

				switch(burstlyZoneId)
				{
				case BurstlyZoneId.BannerID1:
					adType=1;
					adId = 1;
					break;
				case BurstlyZoneId.BannerID2:
					adType=1;
					adId = 2;
					break;
				case BurstlyZoneId.BannerHide:
					adType=1;
					adId = 0;
					break;
				

				case BurstlyZoneId.InterstitialID1:
					adType=2;
					adId = 1;
					break;
				case BurstlyZoneId.InterstitialID2:
					adType=2;
					adId = 2;
					break;
				case BurstlyZoneId.InterstitialID3:
					adType=2;
					adId = 3;
					break;
				case BurstlyZoneId.InterstitialID4:
					adType=2;
					adId = 4;
					break;
				case BurstlyZoneId.InterstitialID5:
					adType=2;
					adId =5;
					break;
				}
				// Interstitials are dropped while timeBeforeDisplayAD is above zero; only this
				// method sets it, to 120, and Update lowers it frame by frame.
				if(adType==2){
					if (timeBeforeDisplayAD <= 0){
						timeBeforeDisplayAD = 120;
					}
					else{	
						AndroidJNI.DeleteLocalRef( classActivity );
						return;
					}
					
				}
				// The signature takes two java.lang.Integer objects rather than ints, so each
				// number is boxed from its decimal string; InterstitialID3 sends the strings "2"
				// and "3".
				IntPtr method_ShowAd = AndroidJNI.GetStaticMethodID( classActivity, "UnityShowAd", "(Ljava/lang/Integer;"
					+ "Ljava/lang/Integer;)V" );
				if( method_ShowAd.ToInt32() != 0 ) {
					jvalue[] jValues = new jvalue[2];
					jValues[0] = new jvalue();
					jValues[1] = new jvalue();
					IntPtr classInteger = AndroidJNI.FindClass( "java/lang/Integer" );
					IntPtr idInteger = AndroidJNI.GetMethodID( classInteger, "<init>", "(Ljava/lang/String;)V" );

					jvalue[] jValuesArgs = new jvalue[1];
					jValuesArgs[0] = new jvalue();
					jValuesArgs[0].l = AndroidJNI.NewStringUTF( adType.ToString());

					jvalue[] jValuesArgs2 = new jvalue[1];
					jValuesArgs2[0] = new jvalue();
					jValuesArgs2[0].l = AndroidJNI.NewStringUTF(adId.ToString());
					
					jValues[0].l = AndroidJNI.NewObject( classInteger, idInteger, jValuesArgs );
					jValues[1].l = AndroidJNI.NewObject( classInteger, idInteger, jValuesArgs2 );
					AndroidJNI.CallStaticVoidMethod( classActivity, method_ShowAd, jValues );
					// Local references stay until deleted on this attached thread.
					AndroidJNI.DeleteLocalRef( jValues[0].l );
					AndroidJNI.DeleteLocalRef( jValues[1].l );
					AndroidJNI.DeleteLocalRef( jValuesArgs[0].l );
					AndroidJNI.DeleteLocalRef( jValuesArgs2[0].l );
					AndroidJNI.DeleteLocalRef( classInteger );
					
				}
				// Reached on every path that found the class; the early return above deletes it as
				// well.
				AndroidJNI.DeleteLocalRef( classActivity );
			}
		}

    }
}
