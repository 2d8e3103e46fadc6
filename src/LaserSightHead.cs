/*
 * Makes an instant aiming line. On its first update the projectile lays LaserSightTrail effects
 * along its velocity and then removes itself, which is why draw is empty.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;

using Microsoft.Xna.Framework.Graphics;

namespace Quararo
{
    class LaserSightHead : Projectile
    {
        public float fade;
        public LaserSightHead(float angle, Vector2 position, float speed, Actor owner, float damage, float fade)
            : base(angle, position, speed, owner, damage)
        {
            lightColor = Color.Transparent;

            this.fade = fade;
        }

        public override void update(Level level)
        {
            base.update(level);
            move();
        }

        public override void draw()
        {

        }

        public void move()
        {
            // Up to 5000 steps. Walls in the first 10 steps are ignored, so the line still starts
            // when the muzzle overlaps a wall.
            for (int i = 0; i < 5000; i++)
            {
                // Create a single trail at this location
                Vector2 pos = position + (velocity * i);

                // Collision
                if (Main.internalGame.currentLevel.getTileAt(pos.X, pos.Y) is Wall && i > 10)
                    break;

                // Move it until a wall is found
                Main.internalGame.currentLevel.animinis.Add(new LaserSightTrail(pos, fade));
            }

            Main.internalGame.currentLevel.projectiles.Remove(this);
        }
    }
}
