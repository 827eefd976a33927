// The host's part, as BepInEx and Rain World do it: load the mod, open its options page, build a few objects of the
// game and draw them frame by frame. It prints what the mod did.
using System;
using Menu;
using Menu.Remix.MixedUI;
using UnityEngine;

// A creature's graphics module makes its sprites, then calls the base method, as the game's subclasses do.
class SlugcatGraphics : GraphicsModule
{
    public SlugcatGraphics(PhysicalObject owner) : base(owner) { }

    /// <summary>
    /// Fills sLeaser.sprites before calling base, so a GraphicsModule.InitiateSprites hook finds
    /// both sprites in place rather than a null array.
    /// </summary>
    public override void InitiateSprites(RoomCamera.SpriteLeaser sLeaser, RoomCamera rCam)
    {
        sLeaser.sprites = new FSprite[] { new FSprite("BodyA"), new FSprite("FaceA0") };
        base.InitiateSprites(sLeaser, rCam);
    }
}

static class Program
{
    static void Main()
    {
        var plugin = new rgb.rgb();
        // Hook.Run reads each On.* field only when its method is called, so any handler added with
        // += in OnEnable is in place for every hooked call below.
        plugin.OnEnable();
        var rainWorld = new RainWorld();
        rainWorld.OnModsInit();
        // A second call runs every OnModsInit handler again with the same RainWorld before
        // configWorking is printed.
        rainWorld.OnModsInit();
        Console.WriteLine($"configWorking: {plugin.configWorking}");

        // The stub's dictionary lookup throws KeyNotFoundException when nothing was registered
        // under this id.
        OptionInterface page = MachineConnector.GetRegisteredOI("moon.rgb");
        // Tabs stays null until Initialize assigns it, so this call must come before Tabs[0] is
        // read.
        page.Initialize();
        foreach (UIelement item in page.Tabs[0].items)
        {
            // Only sliders with an int range are printed; for the rgbOptions page this gives the
            // label 'Flash intensity', then slider 'flashIntensity' = 1, 1 to 100, in AddItems
            // order.
            if (item is OpSlider opSlider && opSlider.cfgEntry.info.acceptable is ConfigAcceptableRange<int> range)
                Console.WriteLine($"options page: slider '{opSlider.cfgEntry.key}' = {opSlider.cfgEntry.Value}, {range.min} to {range.max}");
            else if (item is OpLabel pageLabel)
                Console.WriteLine($"options page: label '{pageLabel.label.text}'");
        }

        var menu = new Menu.Menu();
        // A SimpleButton runs the MenuObject ctor hook, then its own, whose body builds a
        // RoundedRect that runs the MenuObject and RoundedRect hooks again.
        var simpleButton = new SimpleButton(menu, null, "PLAY", "PLAY", new Vector2(10f, 10f), new Vector2(110f, 30f));
        var bigButton = new BigSimpleButton(menu, null, "EXIT", "EXIT", new Vector2(10f, 50f), new Vector2(110f, 40f), FLabelAlignment.Center, true);
        var slider = new Slider(menu, null, "Volume", new Vector2(10f, 100f), new Vector2(200f, 30f), null, false);
        var subtleSlider = new Slider(menu, null, "Music", new Vector2(10f, 140f), new Vector2(200f, 30f), null, true);
        var menuLabel = new MenuLabel(menu, null, "Rain World", new Vector2(10f, 180f), new Vector2(100f, 20f), true, null);
        var icon = new IconSymbol(new IconSymbol.IconSymbolData(), new FContainer());
        var dyeableRect = new DyeableRect(new FContainer(), new Vector2(10f, 220f), new Vector2(100f, 30f), true);
        var opLabel = new OpLabel(10f, 260f, "Remix", false);
        var rCam = new RoomCamera();
        // The leaser's constructor calls SlugcatGraphics.InitiateSprites, so sprites[0] is BodyA
        // and sprites[1] is FaceA0 unless a hook replaces them.
        var creature = new RoomCamera.SpriteLeaser(new SlugcatGraphics(new Creature()), rCam);
        var roomObject = new RoomCamera.SpriteLeaser(new CosmeticSprite(), rCam);
        var debugSprite = new RoomCamera.SpriteLeaser(new DebugSprite(), rCam);

        (string name, Action draw, Func<FFacetElementNode> node)[] shown =
        {
            ("SimpleButton", () => simpleButton.GrafUpdate(0f), () => simpleButton.roundedRect.sprites[0]),
            ("BigSimpleButton", () => bigButton.GrafUpdate(0f), () => bigButton.roundedRect.sprites[0]),
            ("Slider line", () => slider.GrafUpdate(0f), () => slider.lineSprites[0]),
            ("subtle Slider line", () => subtleSlider.GrafUpdate(0f), () => subtleSlider.lineSprites[0]),
            ("MenuLabel", () => menuLabel.GrafUpdate(0f), () => menuLabel.label),
            ("IconSymbol", () => icon.Draw(0f, new Vector2()), () => icon.symbolSprite),
            ("DyeableRect", () => dyeableRect.GrafUpdate(0f), () => dyeableRect.sprites[0]),
            ("OpLabel", () => opLabel.GrafUpdate(0f), () => opLabel.label),
            ("creature body", () => creature.Update(0f, rCam, new Vector2()), () => creature.sprites[0]),
            ("creature face", () => { }, () => creature.sprites[1]),
            ("CosmeticSprite", () => roomObject.Update(0f, rCam, new Vector2()), () => roomObject.sprites[0]),
            ("DebugSprite", () => debugSprite.Update(0f, rCam, new Vector2()), () => debugSprite.sprites[0]),
        };
        // Each node is read after its draw, so a sprite swapped in during the draw is the one
        // printed; the face entry draws nothing because the body's Update already ran DrawSprites
        // for the whole leaser.
        for (int frame = 1; frame <= 4; frame++)
        {
            if (frame == 3)
            {
                // Value is a plain field, so later reads see 10 at once; RGBExtensions.NextColor
                // steps by Value / 100, so a step of 0.01 per call becomes 0.1.
                plugin.Options.flashIntensity.Value = 10;
                Console.WriteLine("The player saves the options page: flashIntensity = 10");
            }
            Console.WriteLine($"frame {frame}");
            foreach (var (name, draw, node) in shown)
            {
                draw();
                Console.WriteLine($"  {name,-20} {node().color}");
            }
        }
    }
}
