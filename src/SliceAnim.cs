/*
 * Plays a one-shot slash effect. The constructor picks the texture, frame count, speed and draw
 * origin from the slash type. Update removes the effect from the current level's list once the
 * last frame is reached, and draw renders it with Animation.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Quararo
{
    public class SliceAnim : Animini
    {
        public Texture2D texture;
        
        private int frames;
        private int animSpeed;
        private float rotation;
        private Vector2 origin = Vector2.Zero;
        private int facing;

        private int slashType;
        public SliceAnim(ref Vector2 pos, int facing, int slashType) : base(pos)
        {
            this.facing = facing;
            // Vector2 is a struct, so this is a copy, and the facing offset below moves only this
            // effect.
            this.position = pos;
            this.slashType = slashType;
            if (slashType == 0)
            {
                texture = Main.slice;
                frames = 3;
                animSpeed = 5;
            } 
            if (slashType == 1)
            {
                texture = Main.slash1;
                frames = 3;
                animSpeed = 6;

                origin = new Vector2(0, 13);
                // When mirrored to face left, the origin and a 9-pixel shift line the flipped
                // slash up with the swing.
                if (facing == -1)
                {
                    origin.X = 20;
                    this.position.X += 9;
                }
            }

        }
        
        public override void update()
        {
            // Frames are counted from zero, so with 3 frames the effect is removed when the frame
            // reaches 2.
            if (frame == frames - 1)
                Main.internalGame.currentLevel.animinis.Remove(this);
            base.update();
        }
        public override void draw()
        {
            Animation.drawAnimatedSprite(texture, frames, animSpeed, position, facing,
                 Color.White, 1, ref frame, rotation, 0f, origin);

        }
    }
}
