/*
 * Recolors the game's world sprites and menu graphics every frame by hooking their constructors
 * and draw calls. Constructor hooks on the shared base classes attach an empty RGBColors to each
 * new object through weak tables. Hooks on each specific type's constructor then look that entry
 * up and register its sprites, and that type's per-frame hook (DrawSprites, SpriteLeaser.Update,
 * GrafUpdate or Draw) pushes the stepped colors onto the same sprites. Each hook calls orig first,
 * so the game's own setup or drawing has finished before colors are touched. Init builds the
 * options once and publishes them through staticOptions, which the per-frame hooks read.
 */
using System;
using UnityEngine;
using BepInEx;
using BepInEx.Logging;
using RWCustom;
using System.Security.Permissions;
using System.Security;
using Debug = UnityEngine.Debug;
using Random = UnityEngine.Random;
using MonoMod;
using System.Runtime.CompilerServices;
using System.Diagnostics;
using Menu;
using Menu.Remix.MixedUI;

#pragma warning disable CS0618
[assembly: SecurityPermission(SecurityAction.RequestMinimum, SkipVerification = true)]

namespace rgb
{
    /// <summary>
    /// The GUID given here is reused when the options interface is registered in Init.
    /// </summary>
    [BepInPlugin("moon.rgb", "GayWorld", "1.0.0")]
    public class rgb : BaseUnityPlugin
    {
        /// <summary>
        /// Colors for in-world objects, keyed by the object; the graphics-module hooks look up the
        /// module's owner here. ConditionalWeakTable lets an entry be collected together with its
        /// key, and Add throws if the key already has an entry.
        /// </summary>
        public static ConditionalWeakTable<UpdatableAndDeletable, RGBColors> rgbStuff = new ConditionalWeakTable<UpdatableAndDeletable, RGBColors> { };
        /// <summary>
        /// Colors for every menu object, filled by the MenuObject constructor hook and read by the
        /// menu-element hooks.
        /// </summary>
        public static ConditionalWeakTable<MenuObject, RGBColors> menuRGBStuff = new ConditionalWeakTable<MenuObject, RGBColors> { };
        /// <summary>
        /// Icon symbols have their own table because their constructor hook creates the entry
        /// itself.
        /// </summary>
        public static ConditionalWeakTable<IconSymbol, RGBColors> iconRGBStuff = new ConditionalWeakTable<IconSymbol, RGBColors> { };
        /// <summary>
        /// Colors for Remix UI elements; the OpLabel hooks read it and skip coloring when no entry
        /// is found.
        /// </summary>
        public static ConditionalWeakTable<UIelement, RGBColors> remixMenuRGBStuff = new ConditionalWeakTable<UIelement, RGBColors> { };
        /// <summary>
        /// Remix dyeable rectangles, whose entries are added by their own constructor hook.
        /// </summary>
        public static ConditionalWeakTable<DyeableRect, RGBColors> remixDyeableRect = new ConditionalWeakTable<DyeableRect, RGBColors> { };
        /// <summary>
        /// Set on the first Init call so later OnModsInit calls do not build or register the
        /// options again.
        /// </summary>
        public bool init;
        /// <summary>
        /// True once the options were built and registered; false when that threw.
        /// </summary>
        public bool configWorking;

        public rgbOptions Options;

        /// <summary>
        /// Static copy of Options that the per-frame hooks pass to the coloring calls; it stays
        /// unset until Init succeeds.
        /// </summary>
        public static rgbOptions staticOptions;

        /// <summary>
        /// Registers all the hooks once, when the plugin is enabled.
        /// </summary>
        public void OnEnable()
        {
            On.RainWorld.OnModsInit += Init;
            // Seeds one color entry per sprite right after the module creates its sprites, storing
            // them on the owner's table entry.
            On.GraphicsModule.InitiateSprites += delegate (On.GraphicsModule.orig_InitiateSprites orig, GraphicsModule self, RoomCamera.SpriteLeaser sLeaser, RoomCamera rCam)
            {
                orig.Invoke(self, sLeaser, rCam);
                // The owner's entry was added by the UpdatableAndDeletable constructor hook below
                // when the owner was constructed.
                rgbStuff.TryGetValue(self.owner, out var r);
                r.RGBColorsAddInfo(sLeaser.sprites);
            };
            On.GraphicsModule.DrawSprites += delegate (On.GraphicsModule.orig_DrawSprites orig, GraphicsModule self, RoomCamera.SpriteLeaser sLeaser, RoomCamera rCam, float timeStacker, Vector2 camPos)
            {
                // Colors are written after the module's own DrawSprites, so they replace the
                // colors it set this frame.
                orig.Invoke(self, sLeaser, rCam, timeStacker, camPos);
                rgbStuff.TryGetValue(self.owner, out var r);
                r.UpdateColor(r.spritesColors, sLeaser.sprites, self, staticOptions);
            };
            // Handles drawables that are not graphics modules, seeding their entry from the
            // leaser's sprites once the leaser is built.
            On.RoomCamera.SpriteLeaser.ctor += delegate (On.RoomCamera.SpriteLeaser.orig_ctor orig, RoomCamera.SpriteLeaser self, IDrawable obj, RoomCamera rCam)
            {
                orig.Invoke(self, obj, rCam);
                // Graphics modules are excluded because the two hooks above already seed and
                // update their sprites; everything else must be an UpdatableAndDeletable to have a
                // table entry.
                if (!(self.drawableObject is GraphicsModule) && self.drawableObject != null && self.drawableObject is UpdatableAndDeletable)
                {
                    rgbStuff.TryGetValue(self.drawableObject as UpdatableAndDeletable, out var r);

                    // Objects without an entry, or leasers without sprites, are left alone.
                    if (r != null && self.sprites != null)
                    {
                        r.RGBColorsAddInfo(self.sprites);
                    }
                }
            };
            On.RoomCamera.SpriteLeaser.Update += delegate (On.RoomCamera.SpriteLeaser.orig_Update orig, RoomCamera.SpriteLeaser self, float timeStacker, RoomCamera rCam, Vector2 camPos)
            {
                // Coloring runs after the original update, so it is applied on top of whatever
                // that update set.
                orig.Invoke(self, timeStacker, rCam, camPos);

                if (!(self.drawableObject is GraphicsModule) && self.drawableObject != null && self.drawableObject is UpdatableAndDeletable)
                {
                    rgbStuff.TryGetValue(self.drawableObject as UpdatableAndDeletable, out var r);

                    if (r != null && self.sprites != null)
                    {
                        // Passing drawableObject lets UpdateColor skip debug sprites and decals
                        // and pick the slower step rate.
                        r.UpdateColor(r.spritesColors, self.sprites, self.drawableObject, staticOptions);
                    }
                }
            };
            // Menu-element hooks come in pairs: the constructor hook registers the element's
            // sprites with its entry, and the matching GrafUpdate hook recolors those same sprites
            // each frame.
            On.Menu.SimpleButton.ctor += delegate (On.Menu.SimpleButton.orig_ctor orig, SimpleButton self, Menu.Menu menu, MenuObject owner, string displayText, string singalText, Vector2 pos, Vector2 size)
            {
                orig.Invoke(self, menu, owner, displayText, singalText, pos, size);
                // The entry already exists here: the derived constructor runs the MenuObject
                // constructor, whose hook below adds it before control returns to this hook.
                menuRGBStuff.TryGetValue(self, out var r);
                self.roundedRect.sprites.SpriteAddColorInfo(r.spritesColors);
            };
            On.Menu.SimpleButton.GrafUpdate += delegate (On.Menu.SimpleButton.orig_GrafUpdate orig, SimpleButton self, float timeStacker)
            {
                orig.Invoke(self, timeStacker);
                menuRGBStuff.TryGetValue(self, out var r);
                // Running after the original GrafUpdate means the button's own coloring is
                // overwritten every frame.
                self.roundedRect.sprites.SpriteSetColors(r.spritesColors, staticOptions);
            };
            On.Menu.BigSimpleButton.ctor += delegate (On.Menu.BigSimpleButton.orig_ctor orig, BigSimpleButton self, Menu.Menu menu, MenuObject owner, string displayText, string singalText, Vector2 pos, Vector2 size, FLabelAlignment alignment, bool bigText)
            {
                orig.Invoke(self, menu, owner, displayText, singalText, pos, size, alignment, bigText);
                menuRGBStuff.TryGetValue(self, out var r);
                self.roundedRect.sprites.SpriteAddColorInfo(r.spritesColors);
            };
            On.Menu.BigSimpleButton.GrafUpdate += delegate (On.Menu.BigSimpleButton.orig_GrafUpdate orig, BigSimpleButton self, float timeStacker)
            {
                orig.Invoke(self, timeStacker);
                menuRGBStuff.TryGetValue(self, out var r);
                self.roundedRect.sprites.SpriteSetColors(r.spritesColors, staticOptions);
            };
            On.Menu.Slider.ctor += delegate (On.Menu.Slider.orig_ctor orig, Slider self, Menu.Menu menu, MenuObject owner, string text, Vector2 pos, Vector2 size, Slider.SliderID ID, bool subtleSlider)
            {
                orig.Invoke(self, menu, owner, text, pos, size, ID, subtleSlider);
                // Subtle sliders are skipped in both hooks, so their sprites are neither
                // registered nor recolored.
                if (self.subtleSlider) return;
                menuRGBStuff.TryGetValue(self, out var r);
                // Both sprite sets feed the same color list, and GrafUpdate passes them in the
                // same order.
                self.roundedRect.sprites.SpriteAddColorInfo(r.spritesColors);
                self.lineSprites.SpriteAddColorInfo(r.spritesColors);
            };
            On.Menu.Slider.GrafUpdate += delegate (On.Menu.Slider.orig_GrafUpdate orig, Slider self, float timeStacker)
            {
                orig.Invoke(self, timeStacker);
                if (self.subtleSlider) return;
                menuRGBStuff.TryGetValue(self, out var r);
                self.roundedRect.sprites.SpriteSetColors(r.spritesColors, staticOptions);
                self.lineSprites.SpriteSetColors(r.spritesColors, staticOptions);
            };
            On.Menu.HoldButton.ctor += delegate (On.Menu.HoldButton.orig_ctor orig, HoldButton self, Menu.Menu menu, MenuObject owner, string displayText, string singalText, Vector2 pos, float fillTime)
            {
                orig.Invoke(self, menu, owner, displayText, singalText, pos, fillTime);
                menuRGBStuff.TryGetValue(self, out var r);
                self.circleSprites.SpriteAddColorInfo(r.spritesColors);
            };
            On.Menu.HoldButton.GrafUpdate += delegate (On.Menu.HoldButton.orig_GrafUpdate orig, HoldButton self, float timeStacker)
            {
                orig.Invoke(self, timeStacker);
                menuRGBStuff.TryGetValue(self, out var r);
                self.circleSprites.SpriteSetColors(r.spritesColors, staticOptions);
            };
            On.Menu.RoundedRect.ctor += delegate (On.Menu.RoundedRect.orig_ctor orig, RoundedRect self, Menu.Menu menu, MenuObject owner, Vector2 pos, Vector2 size, bool filled)
            {
                orig.Invoke(self, menu, owner, pos, size, filled);
                menuRGBStuff.TryGetValue(self, out var r);
                self.sprites.SpriteAddColorInfo(r.spritesColors);
            };
            On.Menu.RoundedRect.GrafUpdate += delegate (On.Menu.RoundedRect.orig_GrafUpdate orig, RoundedRect self, float timeStacker)
            {
                orig.Invoke(self, timeStacker);
                menuRGBStuff.TryGetValue(self, out var r);
                self.sprites.SpriteSetColors(r.spritesColors, staticOptions);
            };
            On.Menu.BigArrowButton.ctor += delegate (On.Menu.BigArrowButton.orig_ctor orig, BigArrowButton self, Menu.Menu menu, MenuObject owner, string singalText, Vector2 pos, int direction)
            {
                orig.Invoke(self, menu, owner, singalText, pos, direction);
                menuRGBStuff.TryGetValue(self, out var r);
                // The single symbol sprite is wrapped in a fresh array each time; the color state
                // lives in the entry's list, so it carries over between frames.
                new FSprite[] { self.symbolSprite }.SpriteAddColorInfo(r.spritesColors);
            };
            On.Menu.BigArrowButton.GrafUpdate += delegate (On.Menu.BigArrowButton.orig_GrafUpdate orig, BigArrowButton self, float timeStacker)
            {
                orig.Invoke(self, timeStacker);
                menuRGBStuff.TryGetValue(self, out var r);
                new FSprite[] { self.symbolSprite }.SpriteSetColors(r.spritesColors, staticOptions);
            };
            On.Menu.InfoWindow.ctor += delegate (On.Menu.InfoWindow.orig_ctor orig, InfoWindow self, Menu.Menu menu, MenuObject owner, Vector2 pos)
            {
                orig.Invoke(self, menu, owner, pos);
                menuRGBStuff.TryGetValue(self, out var r);
                self.roundedRect.sprites.SpriteAddColorInfo(r.spritesColors);
            };
            On.Menu.InfoWindow.GrafUpdate += delegate (On.Menu.InfoWindow.orig_GrafUpdate orig, InfoWindow self, float timeStacker)
            {
                orig.Invoke(self, timeStacker);
                menuRGBStuff.TryGetValue(self, out var r);
                self.roundedRect.sprites.SpriteSetColors(r.spritesColors, staticOptions);
            };
            On.Menu.KarmaLadder.ctor += delegate (On.Menu.KarmaLadder.orig_ctor orig, KarmaLadder self, Menu.Menu menu, MenuObject owner, Vector2 pos, HUD.HUD hud, IntVector2 displayKarma, bool reinforced)
            {
                orig.Invoke(self, menu, owner, pos, hud, displayKarma, reinforced);
                menuRGBStuff.TryGetValue(self, out var r);
                self.sprites.SpriteAddColorInfo(r.spritesColors);
            };
            On.Menu.KarmaLadder.GrafUpdate += delegate (On.Menu.KarmaLadder.orig_GrafUpdate orig, KarmaLadder self, float timeStacker)
            {
                orig.Invoke(self, timeStacker);
                menuRGBStuff.TryGetValue(self, out var r);
                self.sprites.SpriteSetColors(r.spritesColors, staticOptions);
            };
            On.Menu.MissionTooltip.ctor += delegate (On.Menu.MissionTooltip.orig_ctor orig, MissionTooltip self, Menu.Menu menu, MenuObject owner, Vector2 pos, Vector2 size, string key)
            {
                orig.Invoke(self, menu, owner, pos, size, key);
                menuRGBStuff.TryGetValue(self, out var r);
                self.boxSprites.SpriteAddColorInfo(r.spritesColors);
            };
            On.Menu.MissionTooltip.GrafUpdate += delegate (On.Menu.MissionTooltip.orig_GrafUpdate orig, MissionTooltip self, float timeStacker)
            {
                orig.Invoke(self, timeStacker);
                menuRGBStuff.TryGetValue(self, out var r);
                self.boxSprites.SpriteSetColors(r.spritesColors, staticOptions);
            };
            On.Menu.MouseCursor.ctor += delegate (On.Menu.MouseCursor.orig_ctor orig, MouseCursor self, Menu.Menu menu, MenuObject owner, Vector2 pos)
            {
                orig.Invoke(self, menu, owner, pos);
                menuRGBStuff.TryGetValue(self, out var r);
                new FSprite[] { self.cursorSprite }.SpriteAddColorInfo(r.spritesColors);
            };
            On.Menu.MouseCursor.GrafUpdate += delegate (On.Menu.MouseCursor.orig_GrafUpdate orig, MouseCursor self, float timeStacker)
            {
                orig.Invoke(self, timeStacker);
                menuRGBStuff.TryGetValue(self, out var r);
                new FSprite[] { self.cursorSprite }.SpriteSetColors(r.spritesColors, staticOptions);
            };
            On.Menu.CheckBox.ctor += delegate (On.Menu.CheckBox.orig_ctor orig, CheckBox self, Menu.Menu menu, MenuObject owner, CheckBox.IOwnCheckBox reportTo, Vector2 pos, float textWidth, string displayText, string IDString, bool textOnRight)
            {
                orig.Invoke(self, menu, owner, reportTo, pos, textWidth, displayText, IDString, textOnRight);
                menuRGBStuff.TryGetValue(self, out var r);
                self.roundedRect.sprites.SpriteAddColorInfo(r.spritesColors);
            };
            On.Menu.CheckBox.GrafUpdate += delegate (On.Menu.CheckBox.orig_GrafUpdate orig, CheckBox self, float timeStacker)
            {
                orig.Invoke(self, timeStacker);
                menuRGBStuff.TryGetValue(self, out var r);
                self.roundedRect.sprites.SpriteSetColors(r.spritesColors, staticOptions);
            };
            On.Menu.MultipleChoiceArray.ctor += delegate (On.Menu.MultipleChoiceArray.orig_ctor orig, MultipleChoiceArray self, Menu.Menu menu, MenuObject owner, MultipleChoiceArray.IOwnMultipleChoiceArray reportTo, Vector2 pos, string text, string IDString, float textWidth, float width, int buttonsCount, bool textInBoxes, bool splitText)
            {
                orig.Invoke(self, menu, owner, reportTo, pos, text, IDString, textWidth, width, buttonsCount, textInBoxes, splitText);
                menuRGBStuff.TryGetValue(self, out var r);
                self.lines.SpriteAddColorInfo(r.spritesColors);
            };

            On.Menu.MultipleChoiceArray.GrafUpdate += delegate (On.Menu.MultipleChoiceArray.orig_GrafUpdate orig, MultipleChoiceArray self, float timeStacker)
            {
                orig.Invoke(self, timeStacker);
                menuRGBStuff.TryGetValue(self, out var r);
                self.lines.SpriteSetColors(r.spritesColors, staticOptions);
            };
            // Score draggers in the sandbox settings follow the same pattern on their rounded
            // rectangle.
            On.Menu.SandboxSettingsInterface.ScoreController.ScoreDragger.ctor += delegate (On.Menu.SandboxSettingsInterface.ScoreController.ScoreDragger.orig_ctor orig, SandboxSettingsInterface.ScoreController.ScoreDragger self, Menu.Menu menu, MenuObject owner, Vector2 pos)
            {
                orig.Invoke(self, menu, owner, pos);
                menuRGBStuff.TryGetValue(self, out var r);
                self.roundedRect.sprites.SpriteAddColorInfo(r.spritesColors);
            };
            On.Menu.SandboxSettingsInterface.ScoreController.ScoreDragger.GrafUpdate += delegate (On.Menu.SandboxSettingsInterface.ScoreController.ScoreDragger.orig_GrafUpdate orig, SandboxSettingsInterface.ScoreController.ScoreDragger self, float timeStacker)
            {
                orig.Invoke(self, timeStacker);
                menuRGBStuff.TryGetValue(self, out var r);
                self.roundedRect.sprites.SpriteSetColors(r.spritesColors, staticOptions);
            };
            // IconSymbol is not a menu object, so this hook creates the entry itself before
            // registering the symbol sprite.
            On.IconSymbol.ctor += delegate (On.IconSymbol.orig_ctor orig, IconSymbol self, IconSymbol.IconSymbolData iconData, FContainer container)
            {
                orig.Invoke(self, iconData, container);
                // Add throws if this icon already has an entry.
                iconRGBStuff.Add(self, new RGBColors { });
                iconRGBStuff.TryGetValue(self, out var r);
                new FSprite[] { self.symbolSprite }.SpriteAddColorInfo(r.spritesColors);
            };
            On.IconSymbol.Draw += delegate (On.IconSymbol.orig_Draw orig, IconSymbol self, float timeStacker, Vector2 drawPos)
            {
                orig.Invoke(self, timeStacker, drawPos);
                iconRGBStuff.TryGetValue(self, out var r);
                new FSprite[] { self.symbolSprite }.SpriteSetColors(r.spritesColors, staticOptions);
            };
            // Labels use the label variants of the helpers, which take the FLabel rather than a
            // sprite array.
            On.Menu.MenuLabel.ctor += delegate (On.Menu.MenuLabel.orig_ctor orig, MenuLabel self, Menu.Menu menu, MenuObject owner, string text, Vector2 pos, Vector2 size, bool bigText, FTextParams textParams)
            {
                orig.Invoke(self, menu, owner, text, pos, size, bigText, textParams);
                menuRGBStuff.TryGetValue(self, out var r);
                self.label.LabelAddColorsInfo(r.spritesColors);
            };
            On.Menu.MenuLabel.GrafUpdate += delegate (On.Menu.MenuLabel.orig_GrafUpdate orig, MenuLabel self, float timeStacker)
            {
                orig.Invoke(self, timeStacker);
                menuRGBStuff.TryGetValue(self, out var r);
                self.label.LabelSetColors(r.spritesColors, staticOptions);
            };
            // Like icons, dyeable rectangles create their own entry, in their own table.
            On.Menu.Remix.MixedUI.DyeableRect.ctor += delegate (On.Menu.Remix.MixedUI.DyeableRect.orig_ctor orig, DyeableRect self, FContainer container, Vector2 pos, Vector2 size, bool filled)
            {
                orig.Invoke(self, container, pos, size, filled);
                remixDyeableRect.Add(self, new RGBColors { });
                remixDyeableRect.TryGetValue(self, out var r);
                self.sprites.SpriteAddColorInfo(r.spritesColors);
            };
            On.Menu.Remix.MixedUI.DyeableRect.GrafUpdate += delegate (On.Menu.Remix.MixedUI.DyeableRect.orig_GrafUpdate orig, DyeableRect self, float timeStacker)
            {
                orig.Invoke(self, timeStacker);
                remixDyeableRect.TryGetValue(self, out var r);
                self.sprites.SpriteSetColors(r.spritesColors, staticOptions);
            };
            // Both OpLabel constructors read the entry added by the UIelement constructor hooks;
            // the null checks skip elements without an entry or without a label.
            On.Menu.Remix.MixedUI.OpLabel.ctor_float_float_string_bool += delegate (On.Menu.Remix.MixedUI.OpLabel.orig_ctor_float_float_string_bool orig, OpLabel self, float posX, float posY, string text, bool bigText)
            {
                orig.Invoke(self, posX, posY, text, bigText);
                remixMenuRGBStuff.TryGetValue(self, out var r);
                if (r != null && self.label != null)
                {
                    self.label.LabelAddColorsInfo(r.spritesColors);
                }
            };
            On.Menu.Remix.MixedUI.OpLabel.ctor_Vector2_Vector2_string_FLabelAlignment_bool_FTextParams += delegate (On.Menu.Remix.MixedUI.OpLabel.orig_ctor_Vector2_Vector2_string_FLabelAlignment_bool_FTextParams orig, OpLabel self, Vector2 pos, Vector2 size, string text, FLabelAlignment alignment, bool bigtext, FTextParams textParams)
            {
                orig.Invoke(self, pos, size, text, alignment, bigtext, textParams);
                remixMenuRGBStuff.TryGetValue(self, out var r);
                if (r != null && self.label != null)
                {
                    self.label.LabelAddColorsInfo(r.spritesColors);
                }
            };
            // The frame update repeats the constructors' null checks, so unregistered labels are
            // never recolored.
            On.Menu.Remix.MixedUI.OpLabel.GrafUpdate += delegate (On.Menu.Remix.MixedUI.OpLabel.orig_GrafUpdate orig, OpLabel self, float timeStacker)
            {
                orig.Invoke(self, timeStacker);
                remixMenuRGBStuff.TryGetValue(self, out var r);
                if (r != null && self.label != null)
                {
                    self.label.LabelSetColors(r.spritesColors, staticOptions);
                }
                
            };
            // Every in-world object gets an empty entry here; the drawing hooks above fill it with
            // one color per sprite.
            On.UpdatableAndDeletable.ctor += delegate (On.UpdatableAndDeletable.orig_ctor orig, UpdatableAndDeletable self)
            {
                orig.Invoke(self);
                rgbStuff.Add(self, new RGBColors { });
            };
            // Runs inside each menu element's constructor chain, so the derived hooks find the
            // entry already in place.
            On.Menu.MenuObject.ctor += delegate (On.Menu.MenuObject.orig_ctor orig, MenuObject self, Menu.Menu menu, MenuObject owner)
            {
                orig.Invoke(self, menu, owner);
                menuRGBStuff.Add(self, new RGBColors { });
            };
            // Both UIelement constructor overloads are hooked, so Remix elements built through
            // either one get an entry.
            On.Menu.Remix.MixedUI.UIelement.ctor_Vector2_float += delegate (On.Menu.Remix.MixedUI.UIelement.orig_ctor_Vector2_float orig, UIelement self, Vector2 pos, float rad)
            {
                orig.Invoke(self, pos, rad);
                remixMenuRGBStuff.Add(self, new RGBColors { });
            };
            On.Menu.Remix.MixedUI.UIelement.ctor_Vector2_Vector2 += delegate (On.Menu.Remix.MixedUI.UIelement.orig_ctor_Vector2_Vector2 orig, UIelement self, Vector2 pos, Vector2 size)
            {
                orig.Invoke(self, pos, size);
                remixMenuRGBStuff.Add(self, new RGBColors { });
            };
        }
        /// <summary>
        /// Runs when the game initialises mods; orig is called first, and the guarded block runs
        /// only once.
        /// </summary>
        public void Init(On.RainWorld.orig_OnModsInit orig, RainWorld self)
        {
            orig.Invoke(self);
            if (!init)
            {
                init = true;
                try
                {
                    // Options receives this plugin and its logger; the static copy makes it
                    // reachable from the hooks.
                    Options = new rgbOptions(this, base.Logger);
                    staticOptions = this.Options;
                    // Registers Options as this mod's options interface under the plugin's GUID.
                    MachineConnector.SetRegisteredOI("moon.rgb", Options);
                    configWorking = true;
                }
                catch (Exception ex)
                {
                    // The failure is logged rather than rethrown, so loading continues without the
                    // options.
                    Logger.LogError(ex);
                    configWorking = false;
                }
            }
        }
    }
}
