/*
 * Checks the ad scripts and the small scene components by building objects straight into the
 * engine and stepping frames or seconds of game time. Ads wires an AdsManager and counts
 * interstitials through the AdMob controller's open event, so each ad check reads a number instead
 * of a screen. The other facts add a component, run a frame or a timed run so its start-up and
 * updates happen, and then read the texts, bodies, transforms and buttons it changed.
 */
using System;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.AI;
using UnityEngine.UI;
using Xunit;

public class AdsAndPiecesTests : GameTest
{
    /// <summary>
    /// Raised by the handler that Ads hooks to OnInterstitialOpened, once for each interstitial
    /// shown.
    /// </summary>
    int opened;

    AdsManager Ads(string interstitialID)
    {
        // Cleared first so that Assert.Single later counts only banners this fact asked for.
        AndroidAdMobController.instance.banners.Clear();
        AndroidAdMobController.instance.OnInterstitialOpened += () => opened++;
        var ads = Scenes.Add<AdsManager>("Ads");
        ads.unityAdID = "1";
        ads.admobInterstitialID = interstitialID;
        ads.bannerPosition = AdsManager.BannerPosition.UpperLeft;
        ads.bannerStyle = AdsManager.BannerStyle.Smart;
        // The frame runs after the fields are set, so the manager's start-up sees this ID, banner
        // position and style.
        Engine.Frame();
        return ads;
    }

    [Fact]
    public void AdsStartBothNetworksSurviveLoadsAndShowByPriority()
    {
        var ads = Ads("interstitial");
        var loader = Scenes.Add<AdLoader>("AdLoader");
        // Loading scene 0 replaces the scene. The checks after it expect the manager and the
        // loader to outlive that load.
        Load(0);
        Assert.True(ads != null);
        Assert.True(loader != null);
        // A second AdLoader is expected to compare equal to null straight after it is added, so
        // only one loader remains.
        Assert.True(Scenes.Add<AdLoader>("AdLoader copy") == null);
        Assert.True(Advertisement.IsReady());

        var buttons = Scenes.Add<AdsScript>("AdButtons");
        buttons.ShowUnityAd();
        Assert.True(Advertisement.isShowing);
        buttons.ShowInterstitial();
        Assert.Equal(1, opened);
        // While the Unity ad is still flagged as showing, the priority call opens an interstitial.
        // Once the flag is cleared, it shows the Unity ad instead and the count stays at 2.
        buttons.ShowPriorityAd();
        Assert.Equal(2, opened);
        Advertisement.isShowing = false;
        buttons.ShowPriorityAd();
        Assert.True(Advertisement.isShowing);
        Assert.Equal(2, opened);

        // Two banner requests, one from AdsScript and one from ADSTEST, leave a single banner with
        // the manager's UpperLeft position and Smart size, and DestroyBanner removes it.
        buttons.ShowBanner();
        Scenes.Add<ADSTEST>("Test").banner();
        var banner = Assert.Single(AndroidAdMobController.instance.banners);
        Assert.Equal(TextAnchor.UpperLeft, banner.anchor);
        Assert.Equal(GADBannerSize.SMART_BANNER, banner.size);
        buttons.DestroyBanner();
        Assert.Empty(AndroidAdMobController.instance.banners);
    }

    /// <summary>
    /// With an empty interstitial ID no interstitial is ever opened, whether asked for by
    /// AdsManager, by ADSTEST or through ShowAd, while the Unity ad still shows.
    /// </summary>
    [Fact]
    public void NoInterstitialShowsUntilOneIsLoaded()
    {
        Ads("");
        AdsManager.ShowAdmobInterstitial();
        Scenes.Add<ADSTEST>("Test").intertial();
        Assert.Equal(0, opened);
        Scenes.Add<ADSTEST>("Test").unityads();
        Assert.True(Advertisement.isShowing);
        AdsManager.ShowAd();
        Assert.Equal(0, opened);
    }

    [Fact]
    public void ScenePiecesDoTheirPart()
    {
        // AnimatedText reveals its text a letter at a time: after one frame it reads "H", and
        // after 0.1 s of play it reads "Hi".
        var text = Scenes.Add<Text>("Title");
        text.text = "Hi";
        text.gameObject.AddComponent<AnimatedText>();
        Engine.Frame();
        Assert.Equal("H", text.text);
        Engine.Run(0.1f);
        Assert.Equal("Hi", text.text);

        // Two links hang under Rope, each with a body and a joint. After a frame the rope has a
        // kinematic body of its own, and each joint hangs from the body above it: link 0 from the
        // rope, link 1 from link 0.
        var rope = Scenes.Make("Rope");
        for (int i = 0; i < 2; i++)
        {
            var link = Scenes.Make("Link" + i, rope);
            link.AddComponent<Rigidbody>();
            link.AddComponent<CharacterJoint>();
        }
        rope.AddComponent<Rope>();
        Engine.Frame();
        Assert.True(rope.GetComponent<Rigidbody>().isKinematic);
        Assert.Equal(rope.GetComponent<Rigidbody>(), rope.transform.GetChild(0).GetComponent<CharacterJoint>().connectedBody);
        Assert.Equal(rope.transform.GetChild(0).GetComponent<Rigidbody>(), rope.transform.GetChild(1).GetComponent<CharacterJoint>().connectedBody);

        // The target sits at (10, 0, 0), so a component that faces it turns its forward vector to
        // (1, 0, 0). The Player-tagged object is where RainFollow ends up parented.
        var player = Scenes.Make("Player", tag: "Player");
        var target = Scenes.Make("Target");
        target.transform.position = new Vector3(10, 0, 0);
        var rain = Scenes.Add<RainFollow>("Rain");
        var look = Scenes.Add<LookAt>("Look");
        look.TargertDummy = target;
        var direct = Scenes.Add<LookAtTargetController>("Direct");
        direct.Target = target.transform;
        direct.smooth = false;
        var smooth = Scenes.Add<LookAtTargetController>("Smooth");
        smooth.Target = target.transform;
        var mover = Scenes.Add<move>("Mover");
        mover.Target = target;
        var agent = Scenes.Add<NavMeshAgent>("Agent");
        agent.gameObject.AddComponent<navetest>().goal = target.transform;
        var spinner = Scenes.Add<rotate>("Spinner");
        Engine.Frame();
        // LookAt and the unsmoothed controller face the target within one frame. The smoothed one
        // has only begun turning, with its forward x between 0 and 0.5.
        Assert.Equal(0, Vector3.Distance(new Vector3(1, 0, 0), look.transform.rotation * Vector3.forward), 3);
        Assert.Equal(0, Vector3.Distance(new Vector3(1, 0, 0), direct.transform.rotation * Vector3.forward), 3);
        Vector3 turning = smooth.transform.rotation * Vector3.forward;
        Assert.True(turning.x > 0 && turning.x < 0.5f);
        // Mover reaches (3, 0, 0) in the first frame and stays there through the second, so its
        // move is not repeated each frame.
        Assert.Equal(new Vector3(3, 0, 0), mover.transform.position);
        Engine.Frame();
        Assert.Equal(new Vector3(3, 0, 0), mover.transform.position);
        Assert.Equal(target.transform.position, agent.destination);
        // For a small tilt, the x of the rotated up vector is close to the angle in radians.
        // Multiplied by 180/π, it reads about 4 degrees after the two frames.
        Assert.Equal(4, (spinner.transform.rotation * Vector3.up).x * 180 / Math.PI, 1);
        Engine.Run(2);
        Assert.Equal(player.transform, rain.transform.parent);
    }

    [Fact]
    public void ScrollbarButtonsStepWithinTheRangeAndDemandSetup()
    {
        var bar = Scenes.Add<Scrollbar>("Bar");
        var up = Scenes.Add<Button>("Up").gameObject.AddComponent<ScrollbarIncrementer>();
        var down = Scenes.Add<Button>("Down").gameObject.AddComponent<ScrollbarIncrementer>();
        // Increment with no Target set throws a plain Exception.
        Assert.Throws<Exception>(() => up.Increment());
        up.Target = down.Target = bar;
        up.TheOtherButton = down.GetComponent<Button>();
        down.TheOtherButton = up.GetComponent<Button>();
        // With steps of 0.6 the value goes 0, then 0.6, then 1, clamped at the top, where the up
        // button turns off. Two decrements go to 0.4 and then 0, clamped at the bottom, where the
        // down button turns off and the up button turns back on.
        up.Step = down.Step = 0.6f;
        up.Increment();
        Assert.Equal(0.6f, bar.value);
        Assert.True(up.GetComponent<Button>().interactable);
        up.Increment();
        Assert.Equal(1, bar.value);
        Assert.False(up.GetComponent<Button>().interactable);
        down.Decrement();
        down.Decrement();
        Assert.Equal(0, bar.value);
        Assert.False(down.GetComponent<Button>().interactable);
        Assert.True(up.GetComponent<Button>().interactable);
    }
}
