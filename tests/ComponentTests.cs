/*
 * Each test builds one component, either directly or from a JSON view through ViewLoader.Build,
 * and drives it on the engine host. EngineHost.Step advances whole frames and EngineHost.Run
 * advances seconds, after which the test checks sprites, transforms, meshes, text or body
 * velocities. Tests that change global state (Time.timeScale, the screen resolution or safe area)
 * put it back in finally blocks, because every test in the "Engine" collection shares one host and
 * runs one at a time. Objects are destroyed at the end so later frames stop updating them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Assets.Script.Utils;
using LORSAFEN.UI;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

// Components no shipped view uses, built on the engine stand-in and stepped frame by frame in-process.
[Collection("Engine")]
public class ComponentTests
{
    /// <summary>
    /// Takes Vector4 so one tolerance check (length of the difference under 2e-3) covers the
    /// Vector3 positions, scales and euler angles and the Colors passed in, through Unity's
    /// implicit conversions.
    /// </summary>
    static void Near(Vector4 want, Vector4 got) => Assert.True((want - got).magnitude < 2e-3f, $"want {want} got {got}");
    /// <summary>
    /// The texture name is what the test later reads as the sprite name, and the width w is read
    /// back through showerWidth to check that the display is sized to each frame.
    /// </summary>
    static Sprite Sp(string name, int w) => Sprite.Create(new Texture2D(w, w) { name = name }, new Rect(0, 0, w, w), Vector2.one / 2);

    [Theory]
    [InlineData(true, false, "fx_1", true)]   // loops to the first frame
    [InlineData(false, false, "fx_10", true)] // stops on the last
    [InlineData(false, true, "fx_10", false)] // stops and hides
    public void ImageAnimationSortsPlaysAndEnds(bool loop, bool vanish, string end, bool active)
    {
        // The object stays inactive while the component is added and configured, so lSprites,
        // speed and flags are all set before SetActive(true) activates it.
        var go = new GameObject("Fx", typeof(RectTransform), typeof(Image));
        go.SetActive(false);
        var anim = go.AddComponent<ImageAnimation>();
        // The expected order fx_1, fx_2, fx_10 is numeric; a plain string sort would put fx_10
        // before fx_2.
        anim.lSprites = new List<Sprite> { Sp("fx_10", 30), Sp("fx_2", 20), Sp("fx_1", 10) }; // sorted by number
        anim.flt_speed = 0.04f; anim.isLoop = loop; anim.isVanish = vanish;
        go.SetActive(true);
        var img = go.GetComponent<Image>();
        var seen = new List<(string, float)>();
        for (EngineHost.Step(1); seen.Count < 3; EngineHost.Step(3)) seen.Add((img.sprite.name, anim.showerWidth)); // every 3 ticks at 0.04 s
        Assert.Equal(new[] { ("fx_1", 10f), ("fx_2", 20f), ("fx_10", 30f) }, seen); // sized to each sprite
        Assert.Equal((end, active), (img.sprite.name, go.activeSelf));
        // Play shows b_7 at once, the first of the given list, although b_3 has the lower number.
        anim.Play(new List<Sprite> { Sp("b_7", 8), Sp("b_3", 8) });
        Assert.Equal("b_7", img.sprite.name);
        Object.Destroy(go);
    }

    [Fact]
    public void SpriteLoopAndRotationRunOnUnscaledTimeAndChildStaysUpright()
    {
        // The root gets a two-sprite loop at 0.04 s and a Z rotation of 90 per second, and its
        // child "Up" carries UIAlwaysWorldRotateZero.
        var go = Object.Instantiate(ViewLoader.Build(@"{""name"":""Spin"",""components"":[{""type"":""RectTransform""},{""type"":""Image""},
            {""type"":""UISpriteLoop"",""IntervalTimer"":0.04,""SpriteList"":[""s_a"",""s_b""]},{""type"":""UIRotationZ"",""mSpeed"":90}],
            ""children"":[{""name"":""Up"",""components"":[{""type"":""RectTransform""},{""type"":""UIAlwaysWorldRotateZero""}]}]}"));
        var img = go.GetComponent<Image>();
        // With timeScale at 0, scaled time stands still, so the sprite and rotation changes below
        // can only come from unscaled time.
        Time.timeScale = 0f;
        try
        {
            EngineHost.Step(3);
            Assert.Equal("s_b", img.sprite.name);
            // One more frame wraps the loop from the last sprite back to the first.
            EngineHost.Step(1);
            Assert.Equal("s_a", img.sprite.name);
            EngineHost.Step(56);
        }
        finally { Time.timeScale = 1f; }
        // 3 + 1 + 56 = 60 frames have run and the angle reached 90 at 90 per second, so those
        // frames add up to one second of unscaled time.
        Assert.Equal(90f, go.transform.eulerAngles.z, 1);
        // The child's world rotation stays zero even though its parent has turned by 90.
        Near(Vector3.zero, go.transform.Find("Up").eulerAngles);
        Object.Destroy(go);

        var sector = new GameObject("Sector", typeof(RectTransform));
        sector.SetActive(false);
        var swing = sector.AddComponent<UIRotationSectorZ>();
        swing.Angle1 = -30; swing.Angle2 = 30; // across zero, 2° a frame
        sector.SetActive(true);
        // 20 frames at 2° from -30 give -30 + 40 = 10.
        EngineHost.Step(20);
        Assert.Equal(10f, sector.transform.localEulerAngles.z, 1);
        EngineHost.Step(20); // to 30 and back
        // 10 frames up to 30 and 10 back down give 10 again; the range leaves room for one extra
        // 2° step at the turn.
        Assert.InRange(sector.transform.localEulerAngles.z, 9.9f, 12.1f);
        Object.Destroy(sector);
    }

    [Fact]
    public void NotchFitMovesBoundObjectsByTheInsetsInUiUnits()
    {
        Screen.SetResolution(2668, 1500, true); // twice the UI's 750 px height
        try
        {
            // Builds a child at anchoredPosition (0,-50) with an optional extra rect setting and a
            // NotchFitBind for the named side.
            string Node(string pos, string rect = "") => $@"{{""name"":""{pos}"",""components"":[{{""type"":""RectTransform"",{rect}""anchoredPosition"":[0,-50]}},{{""type"":""NotchFitBind"",""FitPos"":""{pos}""}}]}}";
            var go = Object.Instantiate(ViewLoader.Build(@"{""name"":""Notch"",""components"":[{""type"":""RectTransform""}],""children"":[" +
                Node("Top") + "," + Node("BottomRight") + "," + Node("AnchorTop", @"""anchorMin"":[0,1],""anchorMax"":[1,1],""sizeDelta"":[0,100],") + "]}"));
            RectTransform R(string n) => (RectTransform)go.transform.Find(n);
            EngineHost.Step(1);
            // No safe area has been set yet, so nothing moves.
            Assert.Equal(new Vector2(0, -50), R("Top").anchoredPosition);
            // At 2 px per UI unit these insets become left 44, bottom 30, right 20 and top 40.
            Screen.SetSafeArea(new Rect(88, 60, 2668 - 88 - 40, 1500 - 60 - 80)); // px: left 88, bottom 60, right 40, top 80
            EngineHost.Step(1);
            // Top moves down by 40 (-50 to -90); BottomRight moves left by 20 and up by 30
            // ((0,-50) to (-20,-20)); the top-stretched rect's top edge starts at 0 (-50 plus half
            // of its 100 height) and drops by 40.
            Assert.Equal((new Vector2(0, -90), new Vector2(-20, -20), new Vector2(0, -40)),
                (R("Top").anchoredPosition, R("BottomRight").anchoredPosition, R("AnchorTop").offsetMax));
            Vector2? got = null, again = null;
            // The bind is already registered for Top, so this call is refused and its callback
            // never runs; a new owner object is accepted.
            NotchCheck.Instance.AddScreenFit(R("Top").GetComponent<NotchFitBind>(), v => again = v, NotchCheck.ScreenFitPos.Top);
            NotchCheck.Instance.AddScreenFit(new object(), v => got = v, NotchCheck.ScreenFitPos.TopLeft);
            // got is already set without a frame step, so an accepted registration calls back at
            // once with the TopLeft value built from the 44 and 40 insets.
            Assert.Equal(((Vector2?)null, new Vector2(-44, 40)), (again, got.Value)); // a second registration is refused
            Screen.ResetSafeArea(); // back to the full screen: no insets
            EngineHost.Step(1);
            // Resetting the safe area restores the original position and sends a zero offset to
            // the registered callback.
            Assert.Equal((new Vector2(0, -50), Vector2.zero), (R("Top").anchoredPosition, got.Value));
            Object.Destroy(go);
        }
        finally { Screen.ResetSafeArea(); Screen.SetResolution(1334, 750, true); EngineHost.Step(1); }
    }

    /// <summary>
    /// At 1920×1200 (aspect 1.6), keeping the reference width of 1334 needs 1334 × 1200 / 1920 =
    /// 833.75 rows, rounded to 834, and 60 × 834 / 750 = 66.72; a screen wider than the reference
    /// keeps 60.
    /// </summary>
    [Theory]
    [InlineData(1920, 1200, 66.72f)] // taller than 750:1334: 834 / 750
    [InlineData(2000, 750, 60f)]
    public void CameraScaleWidensFieldOfViewOnTallerScreens(int w, int h, float fov)
    {
        Screen.SetResolution(w, h, true);
        try
        {
            var go = new GameObject("Cam", typeof(Camera), typeof(CameraScale));
            EngineHost.Step(1);
            Assert.Equal(fov, go.GetComponent<Camera>().fieldOfView, 3);
        }
        finally { Screen.SetResolution(1334, 750, true); }
    }

    [Fact]
    public void ShadowCameraFollowsThePlayerWithItsProjectorSetFromTheCamera()
    {
        // The tag "Player" marks the object the shadow camera follows.
        var player = new GameObject("Hero") { tag = "Player" };
        player.transform.position = new Vector3(1, 2, 3);
        var holder = new GameObject("Shadow", typeof(ShadowCamera));
        EngineHost.Step(1);
        var cam = holder.transform.Find("Shadow Camera").GetComponent<Camera>();
        var proj = cam.GetComponent<Projector>();
        // The player is at (1,2,3), so the camera sits at an offset of (-5,10,8) from it.
        Near(new Vector3(-4, 12, 11), cam.transform.position);
        player.transform.position = new Vector3(2, 0, 0);
        EngineHost.Step(2); // the matrix is pushed before the follow: a frame behind
        // The same offset from the new position (2,0,0) gives (-3,10,8).
        Near(new Vector3(-3, 10, 8), cam.transform.position);
        // The projector copies the camera's far plane and aspect, is orthographic with size 12,
        // and ignores every layer except 12.
        Assert.Equal((true, 12f, cam.farClipPlane, cam.aspect, ~(1 << 12)), (proj.orthographic, proj.orthographicSize, proj.farClipPlane, proj.aspectRatio, proj.ignoreLayers));
        // The projector's material receives the camera's world-to-camera matrix.
        Assert.Equal(cam.worldToCameraMatrix, proj.material.GetMatrix("_Wrold2Camera_Matrix"));
        Object.Destroy(player); Object.Destroy(holder);
    }

    [Fact]
    public void ShadowUtilsFitsTheLightCameraAroundFrustumAndBounds()
    {
        var main = new GameObject("Main").AddComponent<Camera>();
        // This main camera's frustum spans depth 1 to 11 with a vertical half-angle of 30°.
        main.fieldOfView = 60; main.aspect = 2; main.nearClipPlane = 1; main.farClipPlane = 11;
        var light = new GameObject("Light").AddComponent<Camera>();
        ShadowUtils.SetLightCamera(main, light);
        // Frustum centre z 6, corners 5 behind: the light goes back to the near plane, far 10.
        Near(new Vector3(0, 0, 1), light.transform.position);
        // tan 30° × 11 = 0.57735 × 11 ≈ 6.351, the half height at the far plane.
        Assert.Equal((true, 6.351f, 2f, 0f, 10f), (light.orthographic, (float)Math.Round(light.orthographicSize, 3), // tan 30° * 11
            (float)Math.Round(light.aspect, 4), light.nearClipPlane, light.farClipPlane));
        // The extents are (20,10,5): the light looking along +z backs off by 5 to z = -2, takes
        // half height 10 and aspect 40 / 20 = 2, and gets the 10 depth as its far plane.
        ShadowUtils.SetLightCamera(new Bounds(new Vector3(1, 2, 3), new Vector3(40, 20, 10)), light);
        Near(new Vector3(1, 2, -2), light.transform.position);
        Assert.Equal((10f, 2f, 10f), (light.orthographicSize, light.aspect, light.farClipPlane));
        ShadowUtils.SetLightCamera(new Bounds(new Vector3(1, 2, 3), new Vector3(40, 20, 0)), light); // nothing behind: kept
        Near(new Vector3(1, 2, 3), light.transform.position);
        // Looking along -(1,1,1), the first corner (max, max, max) alone is the nearest: back by √3, far 2√3.
        light.transform.eulerAngles = new Vector3(35.2644f, 225f, 0);
        // With the bounds centred at (1,2,3) and extents of 1, the nearest corner is (2,3,4).
        ShadowUtils.SetLightCamera(new Bounds(new Vector3(1, 2, 3), new Vector3(2, 2, 2)), light);
        Near(new Vector3(2, 3, 4), light.transform.position);
        Assert.Equal(3.464f, light.farClipPlane, 3);
        light.transform.eulerAngles = new Vector3(6, 6, 0); // turned so the first frustum corner alone is the nearest
        ShadowUtils.SetLightCamera(main, light);
        Near(new Vector3(-0.5329f, 0.5358f, 0.9302f), light.transform.position);
        Assert.Equal(12.055f, light.farClipPlane, 2);
        Object.Destroy(main.gameObject); Object.Destroy(light.gameObject);
    }

    /// <summary>
    /// Renders a 10×4 Graphic of type T: set configures it, one frame lets it initialise, and the
    /// protected OnPopulateMesh is invoked through reflection to read the triangle stream, six
    /// vertices per quad.
    /// </summary>
    static List<UIVertex> Mesh<T>(Action<T> set) where T : Graphic
    {
        var go = new GameObject(typeof(T).Name, typeof(RectTransform), typeof(T));
        ((RectTransform)go.transform).sizeDelta = new Vector2(10, 4);
        set(go.GetComponent<T>());
        EngineHost.Step(1);
        var vh = new VertexHelper();
        typeof(Graphic).GetMethod("OnPopulateMesh", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(go.GetComponent<T>(), new object[] { vh });
        var list = new List<UIVertex>();
        vh.GetUIVertexStream(list);
        Object.Destroy(go);
        return list;
    }

    [Theory]
    [InlineData(0, 360, new[] { 0, 36, 72, 108, 144, 180, 216, 252, 288, 324 })]
    [InlineData(90, 180, new[] { 126, 162, 198, 234, 270 })] // copies past the interval dropped
    public void ImaginaryCircleSpacesRotatedDashesAroundTheRing(float start, float interval, int[] angles)
    {
        var mesh = Mesh<ImaginaryCircle>(c => { c.Radius = 50; c.CopyNum = 10; c.StartDegree = start; c.IntervalDegree = interval; });
        var seen = new SortedSet<int>();
        for (int i = 0; i < mesh.Count; i += 6) // quads (v0 v1 v2, v2 v3 v0)
        {
            // v0 and v2 are opposite corners, so their midpoint is the dash's centre.
            Vector3 c = (mesh[i].position + mesh[i + 2].position) / 2;
            Assert.Equal(50f, c.magnitude, 2);
            Near(c.normalized, (mesh[i + 1].position - mesh[i].position).normalized); // first edge points outwards
            // Rounds to whole degrees and shifts into 0..359 (adding 360 then taking the
            // remainder) so negative atan2 angles compare with the expected list; the sorted set
            // ignores the order of the quads.
            seen.Add(((int)Math.Round(Mathf.Atan2(c.y, c.x) * Mathf.Rad2Deg) + 360) % 360);
        }
        Assert.Equal(angles, seen);
    }

    [Fact]
    public void ImaginaryLineSpacesCopiesAlongTheTurnedRow()
    {
        var mesh = Mesh<ImaginaryLine>(l => { l.copyNum = 3; l.OffsetX = 30; l.RotateAngle = 90; });
        // Three copies of one quad give 3 × 6 = 18 vertices.
        Assert.Equal(18, mesh.Count);
        // Vertex 12 starts the third copy: corner (-5,-2) of the 10×4 rect, moved by 2 × 30 to
        // (55,-2), then turned by 90° ((x,y) to (-y,x)) gives (2,55).
        Near(new Vector3(2, 55, 0), mesh[12].position); // (-5 + 60, -2) turned by 90°
        // A copy count of zero still yields one quad.
        Assert.Equal(6, Mesh<ImaginaryLine>(l => l.copyNum = 0).Count);
    }

    [Fact]
    public void XButtonDimsAndShrinksWhilePressedAndEveryButtonPlaysTheClickSound()
    {
        // Starts the game so its audio manager and the Sound_Effect sources exist.
        InProcessGame.Ensure(); // the game (its audio manager)
        Transform effects = GameLogic.Instance.Cls_AudioManager.transform.Find("Sound_Effect");
        XButton Press(bool noEffect)
        {
            var b = new GameObject("XBtn", typeof(RectTransform), typeof(Image)).AddComponent<XButton>();
            b.b_isCloseBtnEffect = noEffect;
            EngineHost.Step(1);
            // Stopping every effect source first means a source playing after the press must have
            // been started by that press.
            foreach (var src in effects.GetComponents<AudioSource>()) src.Stop();
            ExecuteEvents.Execute(b.gameObject, new PointerEventData(null), ExecuteEvents.pointerDownHandler);
            EngineHost.Run(0.2f);
            Assert.Contains(effects.GetComponents<AudioSource>(), src => src.isPlaying && src.clip.name == "Effect_KeySound");
            return b;
        }
        var btn = Press(false);
        // While pressed, the button shrinks to 0.9 and its image dims to 0.8 grey.
        Near(new Vector4(0.9f, 0.9f, 0.9f), btn.transform.localScale);
        Near(new Color(0.8f, 0.8f, 0.8f, 1f), btn.ui_Btn.color);
        ExecuteEvents.Execute(btn.gameObject, new PointerEventData(null), ExecuteEvents.pointerUpHandler);
        EngineHost.Run(0.2f);
        // Pointer up restores full scale and white.
        Near(Vector3.one, btn.transform.localScale);
        Near(Color.white, btn.ui_Btn.color);
        // With b_isCloseBtnEffect set, the scale stays at 1, while Press has already checked that
        // the click sound still played.
        Near(Vector3.one, Press(true).transform.localScale); // effect off: the sound only
    }

    [Fact]
    public void CountDownTextCountsInMinutesAndSecondsAndCallsItsEnd()
    {
        var t = new GameObject("Cd").AddComponent<XCountDownText>();
        int ends = 0;
        t.AddListener(() => ends += 100);
        t.StartCountDown(6000);
        // 6000 s is 100 minutes, shown as 100:00 with minutes above two digits and no hours field.
        Assert.Equal("100:00", t.text);
        // Because the listeners are replaced, the +100 listener never runs and ends counts only
        // the new one.
        t.StartCountDown(2, () => ends++); // replaces the listeners
        EngineHost.Run(1.05f);
        t.text = "09:09"; // refused
        Assert.Equal("00:01", t.text);
        EngineHost.Run(1.05f);
        Assert.Equal(("00:00", 1), (t.text, ends));
        t.StartCountDown(5, () => ends += 10);
        t.ClearCountDown();
        EngineHost.Run(6f);
        // After ClearCountDown and six more seconds the text reads 00:00 and the five-second
        // count's listener has run once, so ends goes from 1 to 11.
        Assert.Equal(("00:00", 11), (t.text, ends));

        var line = t.gameObject.AddComponent<DrawLineModel>();
        line.V3_DotLists = new List<DrawLineModel.DotList> { new DrawLineModel.DotList { Flt_ReaLLenList = new[] { 3f, 4f, 5f, 6f } } };
        line.FltPerimeter = 12; line.FltScale = 1;
        // ToString writes the object's name, the perimeter, the scale and the edge lengths, each
        // followed by a newline.
        Assert.Equal(string.Join(Environment.NewLine, "Cd", "周长 :12", "尺寸 :1", "边长数据 :3, 4, 6", ""), line.ToString());
        Object.Destroy(t.gameObject);
    }

    [Fact]
    public void SpellGamePanelTunesFiresAndResetsTheTestBallAndCloses()
    {
        // The script reads the first screen, sets gravity 0 and minimum speed 2, drags the operate
        // area right and then left with a hold to read the bar, releases to fire, tracks the
        // player, and finally closes the panel.
        string o = new HostRun().Run("screen\ntype Input_Gravity 0\ntype Input_MinSpeed 2\ndrag Tr_OperateBg 60 0\nwait 0.2\nwhere Tr_Player\n"
            + "drag Tr_OperateBg -60 0 hold\nwhere Tr_OperateObj\nrelease\nwait 1\nwhere Tr_Player\nwait 2.5\nwhere Tr_Player\nclick Btn_Close\nscreen", "spellgame");
        // The output splits at each screen dump, so s[1] is the opening panel and s[2] the state
        // after closing.
        string[] s = o.Split("== screen ==");
        Assert.Contains("panels: UISpellGame", s[1]);
        foreach (string input in new[] { "Gravity_Text: 1", "LinerDrag_Text: 0", "MaxSpeed_Text: 10", "MinSpeed_Text: 0", "MaxPixel_Text: 100", "MinPixel_Text: 20" })
            Assert.Contains("text Input_" + input + "\n", s[1]);
        // Collects the x coordinate of every "where Tr_Player" line, in script order.
        var at = System.Text.RegularExpressions.Regex.Matches(o, @"where Tr_Player: at \((\d+),").Select(m => int.Parse(m.Groups[1].Value)).ToList();
        Assert.Equal(217, at[0]); // to the right: no shot
        Assert.Matches(@"where Tr_OperateObj: at \(217,.* size \(201,20\)", o); // 60 px is half way from 20 to 100: bar 162..240
        Assert.InRange(at[1], 667, 697); // speed half way from 2 to 10: 6 units (450 px) in 1 s
        Assert.Equal(217, at[2]); // hit the right wall: back at the start
        // An empty panel list shows that Btn_Close removed the panel.
        Assert.Contains("panels: \n", s[2]);
    }

    [Fact]
    public void SpringThrowsEachPlayerBallAlongItsUpOnce()
    {
        InProcessGame.Ensure(); // Global 1023
        // The spring has a collider but no body, so the ball's InverseMass takes the whole
        // push-out in the physics step.
        var spring = new GameObject("Spring", typeof(BoxCollider2D), typeof(UISpringCtrlSpellBarrier7));
        spring.GetComponent<BoxCollider2D>().size = new Vector2(4, 0.5f);
        spring.transform.localEulerAngles = new Vector3(0, 0, 45);
        var ball = new GameObject("Ball", typeof(CircleCollider2D), typeof(Rigidbody2D)) { layer = LayerMask.NameToLayer("Player") };
        ball.GetComponent<CircleCollider2D>().radius = 0.2f;
        var body = ball.GetComponent<Rigidbody2D>();
        // Gravity off means only the spring and the collision response change the ball's velocity.
        body.gravityScale = 0;
        // Each drop resets the ball to y 1.5 moving down at 5 units per second and returns its
        // velocity after half a second.
        Vector2 Drop()
        {
            ball.transform.position = new Vector3(0, 1.5f, 0);
            body.velocity = new Vector2(0, -5);
            EngineHost.Run(0.5f);
            return body.velocity;
        }
        Vector2 first = Drop(), second = Drop();
        Object.Destroy(spring);
        Object.Destroy(ball);
        // First contact throws the ball along the spring's up at 5 × 1.2 = 6.
        Near(spring.transform.up * 5 * 1.2f, first); // thrown along its up, 1023 times faster
        // On the second contact only the collision response acts: an approach speed of 5 is above
        // velocityThreshold (1), so restitution is 1 and the speed stays 5.
        Assert.Equal(5f, second.magnitude, 2); // the second time it only bounces
    }
}
