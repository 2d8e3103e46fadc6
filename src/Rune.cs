/*
 * Defines a floor rune that, when activated, summons a shopkeeper beside it with cloud, electric
 * and text effects and sets the level's patron flag. Once active it brightens and pulses cyan, and
 * update keeps its draw layer in step with its height in the level.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.Text;

namespace Quararo
{
    public class Rune : GameObject
    {
        public bool activated = false;
        public Color color = Color.WhiteSmoke;
        public float fade = 0.18f;
        public bool lit;
        public Rune(Vector2 pos) : base(pos) 
        {
            centerPos = pos + new Vector2(Main.rune.Width/2, Main.rune.Height/2);
        }
        public override void activate()
        {
            color = Color.Cyan;
            Main.internalGame.currentLevel.animinis.Add(new Cloud(position));
            Main.internalGame.currentLevel.animinis.Add(new ElectricityEffect(position + new Vector2(10, -5), Color.Cyan * 0.3f));
            Main.internalGame.currentLevel.actors.Add(new ShopKeeper(position - new Vector2(-2, 10)));
            Main.internalGame.currentLevel.pointHolder.patron = true;
            Main.internalGame.currentLevel.animinis.Add(new Riser(position, "Shopkeeper Summoned", 0.5f, Color.White));
            activated = true;
            fade = 0.6f;
            lit = true;
            
                
            
            base.activate();
        }
        public override void draw()
        {
            if (activated)
            {
                // The cosine term runs from 0 to 1, so the color swings between full and half
                // cyan.
                color = Color.Lerp(Color.Cyan, Color.Cyan * 0.5f, (float)Math.Cos(Main.timer / 10) / 2 + 0.5f);
            }
            Main.spriteBatch.Draw(Main.rune, position, null, color * fade, 0f, Vector2.Zero, 1.0f, SpriteEffects.None, layer);
  
            base.draw();
        }

        public override void update()
        {
            // Depth comes from Y: objects further down the level get a lower layer, and the 0.01
            // offset sets the rune apart from objects at the same Y.
            layer = 1.0f - position.Y / (Main.internalGame.currentLevel.tiles.GetLength(1) * Info.tileSize) - 0.01f;
            base.update();
        }
    }
}
