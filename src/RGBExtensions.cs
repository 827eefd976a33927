using System.Collections.Generic;
using UnityEngine;

namespace rgb
{
    //Colour cycling for menu, icon and Remix sprites and labels, whose colour lists are kept in Plugin.cs tables.
    public static class RGBExtensions
    {
        public static void SpriteAddColorInfo(this FSprite[] sprites, List<List<float>> spritesColors)
        {
            new RGBColors { spritesColors = spritesColors }.RGBColorsAddInfo(sprites);
        }

        //Entries are taken by index and the list is never reset: a list may hold more entries than the array.
        public static void SpriteSetColors(this FSprite[] sprites, List<List<float>> spritesColors, rgbOptions options)
        {
            for (int i = 0; i < sprites.Length; i++)
            {
                sprites[i].color = NextColor(spritesColors, i, options);
            }
        }

        public static void LabelAddColorsInfo(this FLabel label, List<List<float>> spritesColors)
        {
            new FSprite[1].SpriteAddColorInfo(spritesColors); //One entry, for the label.
        }

        public static void LabelSetColors(this FLabel label, List<List<float>> spritesColors, rgbOptions options)
        {
            label.color = NextColor(spritesColors, 0, options);
        }

        //Returns the colour of entry i, then steps that entry once round the cycle.
        private static Color NextColor(List<List<float>> spritesColors, int i, rgbOptions options)
        {
            Color color = new Color(spritesColors[i][0], spritesColors[i][1], spritesColors[i][2]);
            RGBColors.CycleColor(spritesColors, i, options.flashIntensity.Value / 100f);
            return color;
        }
    }
}
