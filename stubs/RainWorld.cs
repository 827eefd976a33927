// Stand-in for Rain World, the game that loads the mod: the classes and members of the game, its menus and its Remix
// options menu that the mod hooks or reads. Each hooked method runs through MonoMod.Hook; objects only make a few
// plain sprites, with no rendering, input, saving or game logic.
using System;
using System.Collections.Generic;
using System.Linq;
using MonoMod;
using UnityEngine;
using Menu.Remix.MixedUI;

public class RainWorld
{
    public void OnModsInit() => Hook.Run(On.RainWorld.OnModsInit, () => { }, this);
}

public interface IDrawable
{
    /// <summary>
    /// The game's IDrawable also declares ApplyPalette and AddToContainer; this stub keeps only
    /// these two methods.
    /// </summary>
    void InitiateSprites(RoomCamera.SpriteLeaser sLeaser, RoomCamera rCam);
    void DrawSprites(RoomCamera.SpriteLeaser sLeaser, RoomCamera rCam, float timeStacker, Vector2 camPos);
}

public class UpdatableAndDeletable
{
    public UpdatableAndDeletable() { Hook.Run(On.UpdatableAndDeletable.ctor, () => { }, this); }
}

public class PhysicalObject : UpdatableAndDeletable { }

public class Creature : PhysicalObject { }

public class CosmeticSprite : UpdatableAndDeletable, IDrawable
{
    public virtual void InitiateSprites(RoomCamera.SpriteLeaser sLeaser, RoomCamera rCam) { sLeaser.sprites = new FSprite[] { new FSprite("pixel") }; }
    public virtual void DrawSprites(RoomCamera.SpriteLeaser sLeaser, RoomCamera rCam, float timeStacker, Vector2 camPos) { }
}

public class DebugSprite : CosmeticSprite { }

public class CustomDecal : CosmeticSprite { }

public abstract class GraphicsModule : IDrawable
{
    public PhysicalObject owner;
    protected GraphicsModule(PhysicalObject owner) { this.owner = owner; }

    public virtual void InitiateSprites(RoomCamera.SpriteLeaser sLeaser, RoomCamera rCam) => Hook.Run(On.GraphicsModule.InitiateSprites, () => { }, this, sLeaser, rCam);

    public virtual void DrawSprites(RoomCamera.SpriteLeaser sLeaser, RoomCamera rCam, float timeStacker, Vector2 camPos) => Hook.Run(On.GraphicsModule.DrawSprites, () => { }, this, sLeaser, rCam, timeStacker, camPos);
}

public class RoomCamera
{
    public class SpriteLeaser
    {
        public FSprite[] sprites;
        public IDrawable drawableObject;

        public SpriteLeaser(IDrawable obj, RoomCamera rCam)
        {
            Hook.Run(On.RoomCamera.SpriteLeaser.ctor, () =>
            {
                drawableObject = obj;
                // Only InitiateSprites runs here; the game's constructor also calls the object's
                // ApplyPalette and AddToContainer.
                obj.InitiateSprites(this, rCam);
            }, this, obj, rCam);
        }

        public void Update(float timeStacker, RoomCamera rCam, Vector2 camPos) => Hook.Run(On.RoomCamera.SpriteLeaser.Update, () => drawableObject.DrawSprites(this, rCam, timeStacker, camPos), this, timeStacker, rCam, camPos);
    }
}

public class IconSymbol
{
    public struct IconSymbolData { }

    public FSprite symbolSprite;

    public IconSymbol(IconSymbolData iconData, FContainer container) { Hook.Run(On.IconSymbol.ctor, () => symbolSprite = new FSprite("Futile_White"), this, iconData, container); }

    public void Draw(float timeStacker, Vector2 drawPos) => Hook.Run(On.IconSymbol.Draw, () => { }, this, timeStacker, drawPos);
}

namespace RWCustom
{
    public struct IntVector2
    {
        public int x, y;
        public IntVector2(int x, int y) { this.x = x; this.y = y; }
    }
}

namespace HUD
{
    public class HUD { }
}

namespace Menu
{
    public class Menu { }

    public class MenuObject
    {
        public MenuObject(Menu menu, MenuObject owner) { Hook.Run(On.Menu.MenuObject.ctor, () => { }, this, menu, owner); }

        public virtual void GrafUpdate(float timeStacker) { }

        internal static FSprite[] Sprites(int count) => Enumerable.Range(0, count).Select(i => new FSprite("pixel")).ToArray();
    }

    public class RoundedRect : MenuObject
    {
        public FSprite[] sprites;
        public RoundedRect(Menu menu, MenuObject owner, Vector2 pos, Vector2 size, bool filled) : base(menu, owner) { Hook.Run(On.Menu.RoundedRect.ctor, () => sprites = Sprites(4), this, menu, owner, pos, size, filled); }
        public override void GrafUpdate(float timeStacker) => Hook.Run(On.Menu.RoundedRect.GrafUpdate, () => base.GrafUpdate(timeStacker), this, timeStacker);
    }

    public class SimpleButton : MenuObject
    {
        public RoundedRect roundedRect;
        public SimpleButton(Menu menu, MenuObject owner, string displayText, string singalText, Vector2 pos, Vector2 size) : base(menu, owner) { Hook.Run(On.Menu.SimpleButton.ctor, () => roundedRect = new RoundedRect(menu, this, pos, size, true), this, menu, owner, displayText, singalText, pos, size); }
        public override void GrafUpdate(float timeStacker) => Hook.Run(On.Menu.SimpleButton.GrafUpdate, () => base.GrafUpdate(timeStacker), this, timeStacker);
    }

    public class BigSimpleButton : SimpleButton
    {
        public BigSimpleButton(Menu menu, MenuObject owner, string displayText, string singalText, Vector2 pos, Vector2 size, FLabelAlignment alignment, bool bigText) : base(menu, owner, displayText, singalText, pos, size) { Hook.Run(On.Menu.BigSimpleButton.ctor, () => { }, this, menu, owner, displayText, singalText, pos, size, alignment, bigText); }
        public override void GrafUpdate(float timeStacker) => Hook.Run(On.Menu.BigSimpleButton.GrafUpdate, () => base.GrafUpdate(timeStacker), this, timeStacker);
    }

    public class Slider : MenuObject
    {
        public class SliderID { }

        public RoundedRect roundedRect;
        public FSprite[] lineSprites;
        public bool subtleSlider;

        public Slider(Menu menu, MenuObject owner, string text, Vector2 pos, Vector2 size, SliderID ID, bool subtleSlider) : base(menu, owner)
        {
            Hook.Run(On.Menu.Slider.ctor, () =>
            {
                this.subtleSlider = subtleSlider;
                roundedRect = new RoundedRect(menu, this, pos, size, true);
                lineSprites = Sprites(2);
            }, this, menu, owner, text, pos, size, ID, subtleSlider);
        }

        public override void GrafUpdate(float timeStacker) => Hook.Run(On.Menu.Slider.GrafUpdate, () => base.GrafUpdate(timeStacker), this, timeStacker);
    }

    public class HoldButton : MenuObject
    {
        public FSprite[] circleSprites;
        public HoldButton(Menu menu, MenuObject owner, string displayText, string singalText, Vector2 pos, float fillTime) : base(menu, owner) { Hook.Run(On.Menu.HoldButton.ctor, () => circleSprites = Sprites(3), this, menu, owner, displayText, singalText, pos, fillTime); }
        public override void GrafUpdate(float timeStacker) => Hook.Run(On.Menu.HoldButton.GrafUpdate, () => base.GrafUpdate(timeStacker), this, timeStacker);
    }

    public class BigArrowButton : MenuObject
    {
        public FSprite symbolSprite;
        public BigArrowButton(Menu menu, MenuObject owner, string singalText, Vector2 pos, int direction) : base(menu, owner) { Hook.Run(On.Menu.BigArrowButton.ctor, () => symbolSprite = new FSprite("Big_Menu_Arrow"), this, menu, owner, singalText, pos, direction); }
        public override void GrafUpdate(float timeStacker) => Hook.Run(On.Menu.BigArrowButton.GrafUpdate, () => base.GrafUpdate(timeStacker), this, timeStacker);
    }

    public class InfoWindow : MenuObject
    {
        public RoundedRect roundedRect;
        public InfoWindow(Menu menu, MenuObject owner, Vector2 pos) : base(menu, owner) { Hook.Run(On.Menu.InfoWindow.ctor, () => roundedRect = new RoundedRect(menu, this, pos, new Vector2(200f, 100f), true), this, menu, owner, pos); }
        public override void GrafUpdate(float timeStacker) => Hook.Run(On.Menu.InfoWindow.GrafUpdate, () => base.GrafUpdate(timeStacker), this, timeStacker);
    }

    public class KarmaLadder : MenuObject
    {
        public FSprite[] sprites;
        public KarmaLadder(Menu menu, MenuObject owner, Vector2 pos, HUD.HUD hud, RWCustom.IntVector2 displayKarma, bool reinforced) : base(menu, owner) { Hook.Run(On.Menu.KarmaLadder.ctor, () => sprites = Sprites(displayKarma.y + 1), this, menu, owner, pos, hud, displayKarma, reinforced); }
        public override void GrafUpdate(float timeStacker) => Hook.Run(On.Menu.KarmaLadder.GrafUpdate, () => base.GrafUpdate(timeStacker), this, timeStacker);
    }

    public class MissionTooltip : MenuObject
    {
        public FSprite[] boxSprites;
        public MissionTooltip(Menu menu, MenuObject owner, Vector2 pos, Vector2 size, string key) : base(menu, owner) { Hook.Run(On.Menu.MissionTooltip.ctor, () => boxSprites = Sprites(4), this, menu, owner, pos, size, key); }
        public override void GrafUpdate(float timeStacker) => Hook.Run(On.Menu.MissionTooltip.GrafUpdate, () => base.GrafUpdate(timeStacker), this, timeStacker);
    }

    public class MouseCursor : MenuObject
    {
        public FSprite cursorSprite;
        public MouseCursor(Menu menu, MenuObject owner, Vector2 pos) : base(menu, owner) { Hook.Run(On.Menu.MouseCursor.ctor, () => cursorSprite = new FSprite("Cursor"), this, menu, owner, pos); }
        public override void GrafUpdate(float timeStacker) => Hook.Run(On.Menu.MouseCursor.GrafUpdate, () => base.GrafUpdate(timeStacker), this, timeStacker);
    }

    public class CheckBox : MenuObject
    {
        public interface IOwnCheckBox { }

        public RoundedRect roundedRect;
        public CheckBox(Menu menu, MenuObject owner, IOwnCheckBox reportTo, Vector2 pos, float textWidth, string displayText, string IDString, bool textOnRight) : base(menu, owner) { Hook.Run(On.Menu.CheckBox.ctor, () => roundedRect = new RoundedRect(menu, this, pos, new Vector2(24f, 24f), true), this, menu, owner, reportTo, pos, textWidth, displayText, IDString, textOnRight); }
        public override void GrafUpdate(float timeStacker) => Hook.Run(On.Menu.CheckBox.GrafUpdate, () => base.GrafUpdate(timeStacker), this, timeStacker);
    }

    public class MultipleChoiceArray : MenuObject
    {
        public interface IOwnMultipleChoiceArray { }

        public FSprite[] lines;
        public MultipleChoiceArray(Menu menu, MenuObject owner, IOwnMultipleChoiceArray reportTo, Vector2 pos, string text, string IDString, float textWidth, float width, int buttonsCount, bool textInBoxes, bool splitText) : base(menu, owner) { Hook.Run(On.Menu.MultipleChoiceArray.ctor, () => lines = Sprites(buttonsCount), this, menu, owner, reportTo, pos, text, IDString, textWidth, width, buttonsCount, textInBoxes, splitText); }
        public override void GrafUpdate(float timeStacker) => Hook.Run(On.Menu.MultipleChoiceArray.GrafUpdate, () => base.GrafUpdate(timeStacker), this, timeStacker);
    }

    public static class SandboxSettingsInterface
    {
        public static class ScoreController
        {
            public class ScoreDragger : MenuObject
            {
                public RoundedRect roundedRect;
                public ScoreDragger(Menu menu, MenuObject owner, Vector2 pos) : base(menu, owner) { Hook.Run(On.Menu.SandboxSettingsInterface.ScoreController.ScoreDragger.ctor, () => roundedRect = new RoundedRect(menu, this, pos, new Vector2(40f, 24f), true), this, menu, owner, pos); }
                public override void GrafUpdate(float timeStacker) => Hook.Run(On.Menu.SandboxSettingsInterface.ScoreController.ScoreDragger.GrafUpdate, () => base.GrafUpdate(timeStacker), this, timeStacker);
            }
        }
    }

    public class MenuLabel : MenuObject
    {
        public FLabel label;
        public MenuLabel(Menu menu, MenuObject owner, string text, Vector2 pos, Vector2 size, bool bigText, FTextParams textParams) : base(menu, owner) { Hook.Run(On.Menu.MenuLabel.ctor, () => label = new FLabel(bigText ? "DisplayFont" : "font", text), this, menu, owner, text, pos, size, bigText, textParams); }
        public override void GrafUpdate(float timeStacker) => Hook.Run(On.Menu.MenuLabel.GrafUpdate, () => base.GrafUpdate(timeStacker), this, timeStacker);
    }
}

namespace Menu.Remix.MixedUI
{
    public abstract class UIelement
    {
        // The two constructors do not chain, so each object runs one constructor hook.
        protected UIelement(Vector2 pos, float rad) { Hook.Run(On.Menu.Remix.MixedUI.UIelement.ctor_Vector2_float, () => { }, this, pos, rad); }
        protected UIelement(Vector2 pos, Vector2 size) { Hook.Run(On.Menu.Remix.MixedUI.UIelement.ctor_Vector2_Vector2, () => { }, this, pos, size); }

        public virtual void GrafUpdate(float timeStacker) { }
    }

    public class DyeableRect
    {
        public FSprite[] sprites;
        public DyeableRect(FContainer container, Vector2 pos, Vector2 size, bool filled = true) { Hook.Run(On.Menu.Remix.MixedUI.DyeableRect.ctor, () => sprites = MenuObject.Sprites(4), this, container, pos, size, filled); }
        public void GrafUpdate(float timeStacker) => Hook.Run(On.Menu.Remix.MixedUI.DyeableRect.GrafUpdate, () => { }, this, timeStacker);
    }

    public class OpLabel : UIelement
    {
        public FLabel label;
        public OpLabel(float posX, float posY, string text = "", bool bigText = false) : base(new Vector2(posX, posY), new Vector2(100f, 20f)) { Hook.Run(On.Menu.Remix.MixedUI.OpLabel.ctor_float_float_string_bool, () => label = new FLabel("font", text), this, posX, posY, text, bigText); }
        public OpLabel(Vector2 pos, Vector2 size, string text = "", FLabelAlignment alignment = FLabelAlignment.Center, bool bigText = false, FTextParams textParams = null) : base(pos, size) { Hook.Run(On.Menu.Remix.MixedUI.OpLabel.ctor_Vector2_Vector2_string_FLabelAlignment_bool_FTextParams, () => label = new FLabel("font", text), this, pos, size, text, alignment, bigText, textParams); }
        public override void GrafUpdate(float timeStacker) => Hook.Run(On.Menu.Remix.MixedUI.OpLabel.GrafUpdate, () => base.GrafUpdate(timeStacker), this, timeStacker);
    }

    public class OpSlider : UIelement
    {
        public Configurable<int> cfgEntry;
        public OpSlider(Configurable<int> config, Vector2 pos, int length) : base(pos, new Vector2(length, 30f)) { cfgEntry = config; }
    }

    public class OpTab
    {
        public List<UIelement> items = new List<UIelement>();
        public OpTab(OptionInterface owner, string name = "") { }
        public void AddItems(params UIelement[] items) => this.items.AddRange(items);
    }
}

public class OptionInterface
{
    public class ConfigHolder
    {
        public Configurable<T> Bind<T>(string key, T defaultValue, ConfigurableInfo info = null) => new Configurable<T>(key, defaultValue, info);
    }

    public ConfigHolder config = new ConfigHolder();
    public OpTab[] Tabs;
    public virtual void Initialize() { }
}

public class Configurable<T>
{
    public string key;
    public T Value;
    public ConfigurableInfo info;
    public Configurable(string key, T defaultValue, ConfigurableInfo info) { this.key = key; Value = defaultValue; this.info = info; }
}

public class ConfigurableInfo
{
    public ConfigAcceptableBase acceptable;
    public ConfigurableInfo(string description, ConfigAcceptableBase acceptable = null) { this.acceptable = acceptable; }
}

public abstract class ConfigAcceptableBase { }

public class ConfigAcceptableRange<T> : ConfigAcceptableBase
{
    public T min, max;
    public ConfigAcceptableRange(T min, T max) { this.min = min; this.max = max; }
}

// The Remix menu finds each mod's options page here by the mod's id.
public static class MachineConnector
{
    private static readonly Dictionary<string, OptionInterface> registered = new Dictionary<string, OptionInterface>();
    public static void SetRegisteredOI(string modID, OptionInterface oi) => registered.Add(modID, oi);
    public static OptionInterface GetRegisteredOI(string modID) => registered[modID];
}
