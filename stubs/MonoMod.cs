// Stand-in for MonoMod's generated On.* hooks: for each game method that the mod hooks, the orig_ delegate type and a
// field that the mod's += adds to. A stand-in game method runs its body through Hook.Run, which hands the hook an orig
// that runs that body, as MonoMod's detours do in the game.
using System;
using System.Linq;
using System.Linq.Expressions;
using UnityEngine;
using RWCustom;
using MonoMod;
using GameMenu = global::Menu;
using RemixUI = global::Menu.Remix.MixedUI;

namespace MonoMod
{
    // What an On.* field holds: the handlers (orig, self, arguments...) that the mod has added with +=.
    public class Hook
    {
        public Delegate handlers;

        /// <summary>
        /// The stub combines handlers into one multicast delegate and defines no - operator, so a
        /// hook cannot be taken off, unlike MonoMod's generated events, where -= removes it.
        /// </summary>
        public static Hook operator +(Hook hook, Delegate handler) => new Hook { handlers = Delegate.Combine(hook?.handlers, handler) };

        // body: the hooked method's own body; args: self and the method's arguments.
        public static void Run(Hook hook, Action body, params object[] args)
        {
            if (hook == null)
            {
                body();
                return;
            }
            Type origType = hook.handlers.Method.GetParameters()[0].ParameterType;
            ParameterExpression[] parameters = origType.GetMethod("Invoke").GetParameters().Select(p => Expression.Parameter(p.ParameterType)).ToArray();
            // The orig compiled here accepts the method's arguments but ignores them and runs body
            // with the values it captured, whereas MonoMod's orig runs the method with whatever
            // arguments the hook passes.
            Delegate orig = Expression.Lambda(origType, Expression.Invoke(Expression.Constant(body)), parameters).Compile();
            // With several handlers, DynamicInvoke calls each in turn with this same orig, so body
            // can run once per handler; in MonoMod the hooks nest, each one's orig calling the
            // next, and the method's body runs once at the end of that chain.
            hook.handlers.DynamicInvoke(new object[] { orig }.Concat(args).ToArray());
        }
    }
}

namespace On
{
    public static class RainWorld
    {
        public delegate void orig_OnModsInit(global::RainWorld self);
        public static Hook OnModsInit;
    }

    public static class UpdatableAndDeletable
    {
        public delegate void orig_ctor(global::UpdatableAndDeletable self);
        public static Hook ctor;
    }

    public static class GraphicsModule
    {
        public delegate void orig_InitiateSprites(global::GraphicsModule self, global::RoomCamera.SpriteLeaser sLeaser, global::RoomCamera rCam);
        public delegate void orig_DrawSprites(global::GraphicsModule self, global::RoomCamera.SpriteLeaser sLeaser, global::RoomCamera rCam, float timeStacker, Vector2 camPos);
        public static Hook InitiateSprites, DrawSprites;
    }

    public static class RoomCamera
    {
        public static class SpriteLeaser
        {
            public delegate void orig_ctor(global::RoomCamera.SpriteLeaser self, IDrawable obj, global::RoomCamera rCam);
            public delegate void orig_Update(global::RoomCamera.SpriteLeaser self, float timeStacker, global::RoomCamera rCam, Vector2 camPos);
            public static Hook ctor, Update;
        }
    }

    public static class IconSymbol
    {
        public delegate void orig_ctor(global::IconSymbol self, global::IconSymbol.IconSymbolData iconData, FContainer container);
        public delegate void orig_Draw(global::IconSymbol self, float timeStacker, Vector2 drawPos);
        public static Hook ctor, Draw;
    }
}

namespace On.Menu
{
    public static class MenuObject
    {
        public delegate void orig_ctor(GameMenu.MenuObject self, GameMenu.Menu menu, GameMenu.MenuObject owner);
        public static Hook ctor;
    }

    public static class SimpleButton
    {
        public delegate void orig_ctor(GameMenu.SimpleButton self, GameMenu.Menu menu, GameMenu.MenuObject owner, string displayText, string singalText, Vector2 pos, Vector2 size);
        public delegate void orig_GrafUpdate(GameMenu.SimpleButton self, float timeStacker);
        public static Hook ctor, GrafUpdate;
    }

    public static class BigSimpleButton
    {
        public delegate void orig_ctor(GameMenu.BigSimpleButton self, GameMenu.Menu menu, GameMenu.MenuObject owner, string displayText, string singalText, Vector2 pos, Vector2 size, FLabelAlignment alignment, bool bigText);
        public delegate void orig_GrafUpdate(GameMenu.BigSimpleButton self, float timeStacker);
        public static Hook ctor, GrafUpdate;
    }

    public static class Slider
    {
        public delegate void orig_ctor(GameMenu.Slider self, GameMenu.Menu menu, GameMenu.MenuObject owner, string text, Vector2 pos, Vector2 size, GameMenu.Slider.SliderID ID, bool subtleSlider);
        public delegate void orig_GrafUpdate(GameMenu.Slider self, float timeStacker);
        public static Hook ctor, GrafUpdate;
    }

    public static class HoldButton
    {
        public delegate void orig_ctor(GameMenu.HoldButton self, GameMenu.Menu menu, GameMenu.MenuObject owner, string displayText, string singalText, Vector2 pos, float fillTime);
        public delegate void orig_GrafUpdate(GameMenu.HoldButton self, float timeStacker);
        public static Hook ctor, GrafUpdate;
    }

    public static class RoundedRect
    {
        public delegate void orig_ctor(GameMenu.RoundedRect self, GameMenu.Menu menu, GameMenu.MenuObject owner, Vector2 pos, Vector2 size, bool filled);
        public delegate void orig_GrafUpdate(GameMenu.RoundedRect self, float timeStacker);
        public static Hook ctor, GrafUpdate;
    }

    public static class BigArrowButton
    {
        public delegate void orig_ctor(GameMenu.BigArrowButton self, GameMenu.Menu menu, GameMenu.MenuObject owner, string singalText, Vector2 pos, int direction);
        public delegate void orig_GrafUpdate(GameMenu.BigArrowButton self, float timeStacker);
        public static Hook ctor, GrafUpdate;
    }

    public static class InfoWindow
    {
        public delegate void orig_ctor(GameMenu.InfoWindow self, GameMenu.Menu menu, GameMenu.MenuObject owner, Vector2 pos);
        public delegate void orig_GrafUpdate(GameMenu.InfoWindow self, float timeStacker);
        public static Hook ctor, GrafUpdate;
    }

    public static class KarmaLadder
    {
        public delegate void orig_ctor(GameMenu.KarmaLadder self, GameMenu.Menu menu, GameMenu.MenuObject owner, Vector2 pos, HUD.HUD hud, IntVector2 displayKarma, bool reinforced);
        public delegate void orig_GrafUpdate(GameMenu.KarmaLadder self, float timeStacker);
        public static Hook ctor, GrafUpdate;
    }

    public static class MissionTooltip
    {
        public delegate void orig_ctor(GameMenu.MissionTooltip self, GameMenu.Menu menu, GameMenu.MenuObject owner, Vector2 pos, Vector2 size, string key);
        public delegate void orig_GrafUpdate(GameMenu.MissionTooltip self, float timeStacker);
        public static Hook ctor, GrafUpdate;
    }

    public static class MouseCursor
    {
        public delegate void orig_ctor(GameMenu.MouseCursor self, GameMenu.Menu menu, GameMenu.MenuObject owner, Vector2 pos);
        public delegate void orig_GrafUpdate(GameMenu.MouseCursor self, float timeStacker);
        public static Hook ctor, GrafUpdate;
    }

    public static class CheckBox
    {
        public delegate void orig_ctor(GameMenu.CheckBox self, GameMenu.Menu menu, GameMenu.MenuObject owner, GameMenu.CheckBox.IOwnCheckBox reportTo, Vector2 pos, float textWidth, string displayText, string IDString, bool textOnRight);
        public delegate void orig_GrafUpdate(GameMenu.CheckBox self, float timeStacker);
        public static Hook ctor, GrafUpdate;
    }

    public static class MultipleChoiceArray
    {
        public delegate void orig_ctor(GameMenu.MultipleChoiceArray self, GameMenu.Menu menu, GameMenu.MenuObject owner, GameMenu.MultipleChoiceArray.IOwnMultipleChoiceArray reportTo, Vector2 pos, string text, string IDString, float textWidth, float width, int buttonsCount, bool textInBoxes, bool splitText);
        public delegate void orig_GrafUpdate(GameMenu.MultipleChoiceArray self, float timeStacker);
        public static Hook ctor, GrafUpdate;
    }

    public static class SandboxSettingsInterface
    {
        public static class ScoreController
        {
            public static class ScoreDragger
            {
                public delegate void orig_ctor(GameMenu.SandboxSettingsInterface.ScoreController.ScoreDragger self, GameMenu.Menu menu, GameMenu.MenuObject owner, Vector2 pos);
                public delegate void orig_GrafUpdate(GameMenu.SandboxSettingsInterface.ScoreController.ScoreDragger self, float timeStacker);
                public static Hook ctor, GrafUpdate;
            }
        }
    }

    public static class MenuLabel
    {
        public delegate void orig_ctor(GameMenu.MenuLabel self, GameMenu.Menu menu, GameMenu.MenuObject owner, string text, Vector2 pos, Vector2 size, bool bigText, FTextParams textParams);
        public delegate void orig_GrafUpdate(GameMenu.MenuLabel self, float timeStacker);
        public static Hook ctor, GrafUpdate;
    }
}

namespace On.Menu.Remix.MixedUI
{
    public static class UIelement
    {
        public delegate void orig_ctor_Vector2_float(RemixUI.UIelement self, Vector2 pos, float rad);
        public delegate void orig_ctor_Vector2_Vector2(RemixUI.UIelement self, Vector2 pos, Vector2 size);
        public static Hook ctor_Vector2_float, ctor_Vector2_Vector2;
    }

    public static class DyeableRect
    {
        public delegate void orig_ctor(RemixUI.DyeableRect self, FContainer container, Vector2 pos, Vector2 size, bool filled);
        public delegate void orig_GrafUpdate(RemixUI.DyeableRect self, float timeStacker);
        public static Hook ctor, GrafUpdate;
    }

    public static class OpLabel
    {
        public delegate void orig_ctor_float_float_string_bool(RemixUI.OpLabel self, float posX, float posY, string text, bool bigText);
        public delegate void orig_ctor_Vector2_Vector2_string_FLabelAlignment_bool_FTextParams(RemixUI.OpLabel self, Vector2 pos, Vector2 size, string text, FLabelAlignment alignment, bool bigText, FTextParams textParams);
        public delegate void orig_GrafUpdate(RemixUI.OpLabel self, float timeStacker);
        public static Hook ctor_float_float_string_bool, ctor_Vector2_Vector2_string_FLabelAlignment_bool_FTextParams, GrafUpdate;
    }
}
