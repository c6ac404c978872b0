// Stand-in for the ad network's rewarded-video service: it shows a video and reports whether the
// video finished. The ad network is not here: every request reports "no ad" (not finished). Only a
// test's own call (FinishNextVideoForTest) makes the next video finish.
using System;
using UnityEngine;

public static class RewardedVideoAd
{
    static bool nextFinished;

    public static void FinishNextVideoForTest() { nextFinished = true; }

    public static void Request(Action<bool> onClosed)
    {
        bool finished = nextFinished;
        nextFinished = false;
        Debug.Log(finished ? "Ads: video finished" : "Ads: no ad");
        onClosed(finished);
    }
}
