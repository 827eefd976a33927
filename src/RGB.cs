/*
 * Keeps a cycling color for each sprite and steps it every frame. spritesColors holds one red,
 * green, blue list per sprite index; RGBColorsAddInfo fills it when sprites are created, and
 * UpdateColor writes entry i onto sprite i, then advances it with CycleColor, rebuilding the list
 * when the sprite count no longer matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security;
using System.Security.Permissions;
using BepInEx;
using UnityEngine;
using System.Drawing;
using Debug = UnityEngine.Debug;
using Random = UnityEngine.Random;
using RWCustom;
using BepInEx.Logging;
using Menu;
using Menu.Remix.MixedUI;
#pragma warning disable CS0618

namespace rgb
{
    public class RGBColors
    {
        /// <summary>
        /// Appends one entry per sprite, all with the same random red and full green and blue; the
        /// indexing assumes the list starts empty, so entry i belongs to sprite i.
        /// </summary>
        public void RGBColorsAddInfo(FSprite[] sLeaserSprites)
        {
            float baseColor = UnityEngine.Random.Range(.0f, .99f); //randomly determines the starting color of the cycle
            for (int i = 0; i < sLeaserSprites.Length; i++)
            {
                this.spritesColors.Add(new List<float> { 0, 0, 0 });
                for (int x = 0; x < this.spritesColors[i].Count; x++)
                {
                    this.spritesColors[i][x] = x == 0 ? baseColor : 1.0f;
                }
            }
        }

        /// <summary>
        /// Reseeds from scratch, so all sprites get a new shared start color.
        /// </summary>
        public void ResetRGBColorsInfo(FSprite[] sLeaserSprites)
        {
            this.spritesColors.Clear();
            RGBColorsAddInfo(sLeaserSprites);
        }

        /// <summary>
        /// Every caller passes this object's own spritesColors as colorList, so a reset inside the
        /// loop is seen through colorList too.
        /// </summary>
        public void UpdateColor(List<List<float>> colorList, FSprite[] spriteArray, IDrawable thing, rgbOptions staticOptions)
        {
            for (int i = 0; i < spriteArray.Length; i++)
            {
                // After one rebuild the counts agree, so later iterations do not reset again.
                if (spriteArray.Length != colorList.Count)
                {
                    UnityEngine.Debug.Log("Discrepency in list-array length, attempting to reset spriteArray " + thing.GetType().ToString());
                    ResetRGBColorsInfo(spriteArray);
                }
                // Debug sprites and custom decals keep their own colors; the method returns before
                // touching them.
                if (thing is DebugSprite || thing is CustomDecal)
                {
                    return;
                }
                spriteArray[i].color = new UnityEngine.Color(colorList[i][0], colorList[i][1], colorList[i][2]);
                if (spriteArray[i] is TriangleMesh && thing is Creature && !(spriteArray[i] is WaterTriangleMesh) && ((TriangleMesh)spriteArray[i]).verticeColors != null)
                {
                    for (int z = 0; z < ((TriangleMesh)spriteArray[i]).verticeColors.Length; z++)
                    {
                        ((TriangleMesh)spriteArray[i]).verticeColors[z] = new UnityEngine.Color(colorList[i][0], colorList[i][1], colorList[i][2]);
                    }
                }

                // With flashIntensity 10 the step is 0.1 for graphics modules and 0.05 for
                // everything else.
                float flash = thing is GraphicsModule ? staticOptions.flashIntensity.Value / 100f : staticOptions.flashIntensity.Value / 100f / 2f; //Objects that are not graphics modules change at half the rate.
                CycleColor(colorList, i, flash);

                // The entry has already advanced, so a face sprite keeps its place in the cycle
                // while it is shown grey.
                if (spriteArray[i].element.name.ToLower().Contains("face"))
                {
                    spriteArray[i].color = new UnityEngine.Color(0.2f, 0.2f, 0.2f); //Faces are always dark grey.
                }
            }
        }

        //Steps entry i of colorList once round the RGB cycle and keeps each channel between 0 and 1.
        public static void CycleColor(List<List<float>> colorList, int i, float flash)
        {
            // With flash 0.05, (0.4, 1, 1) becomes (0.45, 0.95, 1); red climbs and green falls
            // until red reaches 1, then the next branch raises green and lowers blue.
            if (colorList[i][0] < 1f && colorList[i][2] >= 1f)
            {
                colorList[i][0] += flash;
                colorList[i][1] -= flash;
            }
            if (colorList[i][1] < 1f && colorList[i][0] >= 1f)
            {
                colorList[i][1] += flash;
                colorList[i][2] -= flash;
            }
            if (colorList[i][2] < 1f && colorList[i][1] >= 1f)
            {
                colorList[i][2] += flash;
                colorList[i][0] -= flash;
            }

            // Clamping catches overshoot such as 0.98 plus 0.05, so a channel lands exactly on 1
            // and the next branch can take over.
            for (int j = 0; j < colorList[i].Count; j++)
            {
                if (colorList[i][j] > 1.0f)
                {
                    colorList[i][j] = 1f;
                }
                if (colorList[i][j] < 0f)
                {
                    colorList[i][j] = 0f;
                }
            }
        }
        public List<List<float>> spritesColors = new List<List<float>> { };
    }
}
