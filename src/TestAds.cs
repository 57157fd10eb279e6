using UnityEngine;

public class TestAds : MonoBehaviour {
    public void Test(){
        // Starts a rewarded ad whose completion callback is BonusManager's handler.
        AdManagerExtension.ExecuteRewardAds(this,Singleton<BonusManager>.Instance.OnWatchAdsCompleted, null);
    }
}
