/*
 * A placed light with an animated sprite and a looping fire sound whose volume depends on the
 * player's distance. The constructor picks the texture, light size and tint from the light type,
 * may replace the tint with a random rainbow color, and computes the center point. Each update
 * applies the previous frame's volume, recomputes it, keeps the sound playing and sets the draw
 * layer. draw shows the sprite for every type except luz.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Quararo
{
    public class LightSource : GameObject
    {
        public enum LightSourceType
        {
            torch,
            lantern,
            campfire,
            luz,
            firepit,
        }
        public float lightAlpha = 1;
        public Microsoft.Xna.Framework.Graphics.Texture2D texture;
        public int frame = 0;
        public int size;
        public Microsoft.Xna.Framework.Color color = Microsoft.Xna.Framework.Color.WhiteSmoke;
        public float spriteAlpha = 1;
        public Microsoft.Xna.Framework.Audio.SoundEffectInstance fire = Main.fireRoar.CreateInstance();
        public float volume;
        public bool targeted;
        public LightSourceType lightSourceType;

        /// <summary>
        /// Palette used only when Info.rainbowProjectiles is on.
        /// </summary>
        public List<Microsoft.Xna.Framework.Color> colors = new List<Microsoft.Xna.Framework.Color>() { Microsoft.Xna.Framework.Color.Red, Microsoft.Xna.Framework.Color.Orange, Microsoft.Xna.Framework.Color.Yellow, Microsoft.Xna.Framework.Color.Green, Microsoft.Xna.Framework.Color.Cyan };

        public LightSource(Microsoft.Xna.Framework.Vector2 pos, LightSourceType type)
            : base(pos)
        {
            Main.fireRoarSfxI.IsLooped = true;
            lightSourceType = type;
            // Campfire and firepit set no tint, so they keep the WhiteSmoke default.
            switch (type)
            {
                case LightSourceType.luz:
                    texture = Main.soulFlame;
                    size = 400;
                    color = Microsoft.Xna.Framework.Color.Cyan;
                    break;
                case LightSourceType.torch:
                    texture = Main.torchAnim;
                    size = 275;
                    color = Microsoft.Xna.Framework.Color.PeachPuff;
                    break;
                case LightSourceType.lantern:
                    texture = Main.lantern;
                    color = Microsoft.Xna.Framework.Color.PeachPuff;
                    size = 325;
                    break;
                case LightSourceType.campfire:
                    texture = Main.campfire;
                    size = 275;
                    break;
                case LightSourceType.firepit:
                    texture = Main.firepit;
                    size = 300;
                    break;
            }
            if (Info.rainbowProjectiles)
            {
                color = colors[Main.r.Next(colors.Count)];
            }
            // The center uses one eighth of the texture width, the middle of a quarter-width
            // slice, and half of its height.
            centerPos = pos + new Microsoft.Xna.Framework.Vector2(texture.Width / 8, texture.Height / 2);
          
        }
        public override void activate()
        {
     
            base.activate();
        }
        public override void draw()
        {
            if (!lightSourceType.Equals(LightSourceType.luz))
            {
                Animation.drawAnimatedSprite(texture, 4, 8, position, 1, color * spriteAlpha, 1, ref frame, 0, layer);
            }
            base.draw();
        }

        public override void update()
        {
            // The volume computed in the previous update is applied first, so changes take effect
            // one frame late. Exceptions from setting it are ignored.
            try
            {
                fire.Volume = volume;
            }
            catch (Exception)
            {

            }
            if (Main.gameState is InternalGame)
            {
                // Within 175 units the volume falls linearly: distance 0 gives 0.6 and distance
                // 87.5 gives 0.3. Beyond 175 the last value is kept.
                if (Microsoft.Xna.Framework.Vector2.Distance(position, Main.internalGame.player.position) < 175)
                {
                    volume = (1f - Microsoft.Xna.Framework.Vector2.Distance(position, Main.internalGame.player.position) / 175f) * 0.6f;
                }
            }

            // Play is called on every update while in game with volume on, so the sound keeps
            // going.
            if (Main.gameState is InternalGame)
            {
                if (Info.gameVolume)
                {
                    fire.Play();
                }
            }
            // Size changes by up to 3 per update along a cosine of the global timer. The changes
            // accumulate from the constructor's size instead of being reset.
            size += (int)(Math.Cos(Main.timer / 2) * 3);
            if (Main.gameState is InternalGame)
            {
                layer = 1f - (position.Y + texture.Height) / (Main.internalGame.currentLevel.tiles.GetLength(1) * Info.tileSize) - 0.01f;
               
            }
            else
            {
                // Outside the running game there is no level to measure depth against, so the
                // layer falls back to 0.
                layer = 0;
            }
            base.update();
        }
    }
}
