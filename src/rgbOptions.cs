/*
 * Makes the mod's options page: the constructor binds flashIntensity, an int declared with the
 * range 1 to 100 and starting at 1, and Initialize sets Tabs to one tab holding a label above a
 * 300-long slider bound to that same entry.
 */
using BepInEx.Logging;
using Menu.Remix.MixedUI;
using UnityEngine;

namespace rgb
{
    //The mod's Remix options page, registered under "moon.rgb" by rgb.Init.
    public class rgbOptions : OptionInterface
    {
        public readonly Configurable<int> flashIntensity;

        public rgbOptions(rgb plugin, ManualLogSource logSource)
        {
            flashIntensity = this.config.Bind<int>("flashIntensity", 1, new ConfigurableInfo("How fast the colours cycle.", new ConfigAcceptableRange<int>(1, 100)));
        }

        public override void Initialize()
        {
            OpTab opTab = new OpTab(this, "Options");
            this.Tabs = new OpTab[] { opTab };
            opTab.AddItems(new OpLabel(10f, 550f, "Flash intensity", true), new OpSlider(flashIntensity, new Vector2(10f, 510f), 300));
        }
    }
}
