/*
 * Tests that the colour-cycling hooks register the options once and move the colours of creature,
 * room, menu, icon and Remix nodes by the expected amount each frame. A static constructor enables
 * one shared plug-in and runs the game's mod init, so every test works on the same hooks and the
 * same stored colour lists. Step draws a node twice and measures the largest change in any
 * channel. Tests expect 0.01 per frame at the slider value 1 (1 / 100, as NextColor divides by
 * 100), 0.005 for room objects and 0 for nodes the hooks leave alone.
 */
using System;
using System.IO;
using System.Linq;
using Menu;
using Menu.Remix.MixedUI;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Test parallelisation is turned off for the assembly because every test shares the static plug-in
/// and its colour state, and one test swaps Console.Out.
/// </summary>
public class ModTests
{
    /// <summary>
    /// Graphics module with a body sprite and a sprite named "FaceA0"; the creature test expects
    /// the body to cycle while the face is set to a fixed 0.2 grey.
    /// </summary>
    class CreatureGraphics : GraphicsModule
    {
        public CreatureGraphics(PhysicalObject owner) : base(owner) { }

        public override void InitiateSprites(RoomCamera.SpriteLeaser sLeaser, RoomCamera rCam)
        {
            sLeaser.sprites = new FSprite[] { new FSprite("BodyA"), new FSprite("FaceA0") };
            base.InitiateSprites(sLeaser, rCam);
        }
    }

    /// <summary>
    /// Creature that draws itself with a TriangleMesh and a WaterTriangleMesh, so the test can
    /// check the vertex colours of each mesh kind.
    /// </summary>
    class SelfDrawnCreature : Creature, IDrawable
    {
        public void InitiateSprites(RoomCamera.SpriteLeaser sLeaser, RoomCamera rCam) => sLeaser.sprites = new FSprite[] { new TriangleMesh("Body", 3), new WaterTriangleMesh("Water", 3) };
        public void DrawSprites(RoomCamera.SpriteLeaser sLeaser, RoomCamera rCam, float timeStacker, Vector2 camPos) { }
    }

    /// <summary>
    /// Drawable of no kind the other tests use; its sprite is expected to stay white.
    /// </summary>
    class PlainDrawable : IDrawable
    {
        public void InitiateSprites(RoomCamera.SpriteLeaser sLeaser, RoomCamera rCam) => sLeaser.sprites = new FSprite[] { new FSprite("pixel") };
        public void DrawSprites(RoomCamera.SpriteLeaser sLeaser, RoomCamera rCam, float timeStacker, Vector2 camPos) { }
    }

    // The hooks are static: the plug-in is enabled and the game's OnModsInit runs once for the whole run.
    static readonly rgb.rgb plugin = new rgb.rgb();
    static readonly RoomCamera rCam = new RoomCamera();
    static readonly Menu.Menu menu = new Menu.Menu();
    static readonly Vector2 v = new Vector2(1f, 1f);
    static readonly Color white = new Color(1f, 1f, 1f);

    static ModTests()
    {
        // OnEnable is called before OnModsInit; LoadRegistersTheOptionsOnce then expects the
        // options to be registered and configWorking to be true.
        plugin.OnEnable();
        new RainWorld().OnModsInit();
    }

    // Draws twice and returns how far the node's colour moved between the two frames, on the channel that moved most.
    static float Step(Action draw, Func<FFacetElementNode> node)
    {
        draw();
        Color before = node().color;
        draw();
        Color after = node().color;
        // Example: before (0.50, 0.30, 0.20) and after (0.51, 0.30, 0.20) give 0.01; Math.Abs
        // makes a falling channel count the same as a rising one.
        return new[] { after.r - before.r, after.g - before.g, after.b - before.b }.Max(Math.Abs);
    }

    /// <summary>
    /// Each frame is a SpriteLeaser.Update with a zero timeStacker, measured on the sprite at the
    /// given index, the first by default.
    /// </summary>
    static float Step(RoomCamera.SpriteLeaser sLeaser, int sprite = 0) => Step(() => sLeaser.Update(0f, rCam, v), () => sLeaser.sprites[sprite]);

    [Fact]
    public void LoadRegistersTheOptionsOnce()
    {
        Assert.True(plugin.configWorking);
        Assert.Same(plugin.Options, MachineConnector.GetRegisteredOI("moon.rgb"));
        Assert.Same(plugin.Options, rgb.rgb.staticOptions);

        // A second OnModsInit must neither replace the registered options object nor clear
        // configWorking.
        new RainWorld().OnModsInit();
        Assert.True(plugin.configWorking);
        Assert.Same(plugin.Options, MachineConnector.GetRegisteredOI("moon.rgb"));
    }

    [Fact]
    public void AFailedRegistrationIsLoggedAndLeavesConfigNotWorking()
    {
        var second = new rgb.rgb();
        var output = new StringWriter();
        TextWriter console = Console.Out;
        // Console output is captured because the logger writes errors to the console, tagged with
        // the plug-in's name as source.
        Console.SetOut(output);
        second.Init(self => { }, new RainWorld());
        Console.SetOut(console);
        // Puts the static options back to the shared plug-in's, which Init on the second instance
        // may have changed, so later tests see the same entries.
        rgb.rgb.staticOptions = plugin.Options;
        Assert.False(second.configWorking);
        Assert.Contains("[Error:GayWorld]", output.ToString());
    }

    [Fact]
    public void OptionsPageSetsTheStep()
    {
        OptionInterface page = MachineConnector.GetRegisteredOI("moon.rgb");
        page.Initialize();
        // The page is expected to hold exactly one tab with exactly one slider, bound to
        // flashIntensity.
        OpSlider slider = page.Tabs.Single().items.OfType<OpSlider>().Single();
        Assert.Same(plugin.Options.flashIntensity, slider.cfgEntry);

        var rect = new RoundedRect(menu, null, v, v, true);
        Assert.Equal(0.01f, Step(() => rect.GrafUpdate(0f), () => rect.sprites[0]), 4);
        slider.cfgEntry.Value = 10;
        float step = Step(() => rect.GrafUpdate(0f), () => rect.sprites[0]);
        // The value goes back to 1 before the assert, so a failing assert cannot leave later tests
        // running at ten times the step.
        slider.cfgEntry.Value = 1;
        Assert.Equal(0.1f, step, 4);
    }

    [Fact]
    public void CreatureSpritesCycleAndTheFaceStaysGrey()
    {
        var owner = new Creature();
        var sLeaser = new RoomCamera.SpriteLeaser(new CreatureGraphics(owner), rCam);
        Assert.Equal(0.01f, Step(sLeaser), 4);
        Assert.Equal(new Color(0.2f, 0.2f, 0.2f), sLeaser.sprites[1].color);

        // A sprite added after the first update must grow the owner's stored colour list to one
        // entry per sprite, three here.
        sLeaser.sprites = sLeaser.sprites.Append(new FSprite("TailA")).ToArray();
        sLeaser.Update(0f, rCam, v);
        rgb.rgb.rgbStuff.TryGetValue(owner, out var colors);
        Assert.Equal(3, colors.spritesColors.Count);
    }

    [Fact]
    public void RoomObjectsCycleAtHalfRate()
    {
        // Room objects are expected to move half as far per frame as menu items: 0.005 against
        // 0.01.
        Assert.Equal(0.005f, Step(new RoomCamera.SpriteLeaser(new CosmeticSprite(), rCam)), 4);

        var creature = new RoomCamera.SpriteLeaser(new SelfDrawnCreature(), rCam);
        Assert.Equal(0.005f, Step(creature), 4);
        Assert.All(((TriangleMesh)creature.sprites[0]).verticeColors, c => Assert.Equal(creature.sprites[0].color, c));
        // Only the plain TriangleMesh copies its sprite colour into its vertices; the water mesh
        // keeps default Color values.
        Assert.All(((TriangleMesh)creature.sprites[1]).verticeColors, c => Assert.Equal(new Color(), c));
    }

    [Fact]
    public void DebugSpritesDecalsAndOtherDrawablesAreLeftAlone()
    {
        foreach (IDrawable drawable in new IDrawable[] { new DebugSprite(), new CustomDecal(), new PlainDrawable() })
        {
            var sLeaser = new RoomCamera.SpriteLeaser(drawable, rCam);
            // A zero step and plain white mean the hooks never touched the node, since white is
            // its starting colour.
            Assert.Equal(0f, Step(sLeaser));
            Assert.Equal(white, sLeaser.sprites[0].color);
        }
    }

    [Fact]
    public void MenuItemsCycle()
    {
        var simple = new SimpleButton(menu, null, "", "", v, v);
        var hold = new HoldButton(menu, null, "", "", v, 1f);
        var rect = new RoundedRect(menu, null, v, v, true);
        var arrow = new BigArrowButton(menu, null, "", v, 1);
        var info = new InfoWindow(menu, null, v);
        var karma = new KarmaLadder(menu, null, v, new HUD.HUD(), new RWCustom.IntVector2(0, 4), false);
        var tooltip = new MissionTooltip(menu, null, v, v, "");
        var cursor = new MouseCursor(menu, null, v);
        var check = new CheckBox(menu, null, null, v, 10f, "", "", true);
        var choices = new MultipleChoiceArray(menu, null, null, v, "", "", 10f, 100f, 3, false, false);
        var dragger = new SandboxSettingsInterface.ScoreController.ScoreDragger(menu, null, v);
        var label = new MenuLabel(menu, null, "", v, v, false, null);
        // Each pair names a menu item and the one node expected to cycle; the indices pick a
        // particular sprite within that item's arrays.
        foreach (var (item, node) in new (MenuObject, Func<FFacetElementNode>)[]
        {
            (simple, () => simple.roundedRect.sprites[3]), (hold, () => hold.circleSprites[2]), (rect, () => rect.sprites[1]),
            (arrow, () => arrow.symbolSprite), (info, () => info.roundedRect.sprites[0]), (karma, () => karma.sprites[4]),
            (tooltip, () => tooltip.boxSprites[0]), (cursor, () => cursor.cursorSprite), (check, () => check.roundedRect.sprites[0]),
            (choices, () => choices.lines[2]), (dragger, () => dragger.roundedRect.sprites[0]), (label, () => label.label),
        })
        {
            Assert.Equal(0.01f, Step(() => item.GrafUpdate(0f), node), 4);
        }
    }

    [Fact]
    public void SharedListsKeepCyclingAndSubtleSlidersAreLeftAlone()
    {
        var big = new BigSimpleButton(menu, null, "", "", v, v, FLabelAlignment.Center, true);
        var slider = new Slider(menu, null, "", v, v, null, false);
        var subtle = new Slider(menu, null, "", v, v, null, true);
        // Fifty frames in a row must each show a change, so a cycle that stalls after a few frames
        // fails here.
        for (int frame = 0; frame < 50; frame++)
        {
            Assert.True(Step(() => big.GrafUpdate(0f), () => big.roundedRect.sprites[3]) > 0f);
            Assert.True(Step(() => slider.GrafUpdate(0f), () => slider.lineSprites[1]) > 0f);
        }
        // A Slider built with its last argument true is expected to keep both its line and its
        // rounded rect still.
        Assert.Equal(0f, Step(() => subtle.GrafUpdate(0f), () => subtle.lineSprites[0]));
        Assert.Equal(white, subtle.roundedRect.sprites[0].color);
    }

    [Fact]
    public void IconsCycleOnDraw()
    {
        var icon = new IconSymbol(new IconSymbol.IconSymbolData(), new FContainer());
        // Icons are stepped by Draw, not by GrafUpdate.
        Assert.Equal(0.01f, Step(() => icon.Draw(0f, v), () => icon.symbolSprite), 4);
    }

    [Fact]
    public void RemixElementsCycle()
    {
        var rect = new DyeableRect(new FContainer(), v, v, true);
        var label = new OpLabel(1f, 1f, "", false);
        // Both OpLabel constructors are checked, as each may build its label differently.
        var placedLabel = new OpLabel(v, v, "", FLabelAlignment.Left, false, null);
        Assert.Equal(0.01f, Step(() => rect.GrafUpdate(0f), () => rect.sprites[0]), 4);
        Assert.Equal(0.01f, Step(() => label.GrafUpdate(0f), () => label.label), 4);
        Assert.Equal(0.01f, Step(() => placedLabel.GrafUpdate(0f), () => placedLabel.label), 4);
    }
}
