/*
 * Defines a stationary enemy that periodically spawns Plantoid actors into the current level, up
 * to a cap, and shows an open sprite for a while after each spawn or once dead. update refreshes
 * its bounds, counts openTimer down and runs the spawn check; draw picks the idle or open sprite
 * from alive and openTimer.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Quararo
{
    public class Pod : Enemy
    {
        public int spawnCount;
        public int openTimer;
        public int spawnDelay;

        public int netSpawn;
        public int maxSpawns = 4;
        
        public Pod(Vector2 pos)
            : base(pos)
        {
            actorType = ACTORTYPE.Humanoid;

            canGib = false;

            alive = true;
            health = 2;
            goldWorth = 10;

            maxHealth = health;

            idleFrames = 1;

            shadowOnDeath = false;

            canGib = false;
            drawShadow = false;

            // Next excludes its upper bound, so the delay is 200 to 349 ticks.
            spawnDelay = Main.r.Next(200,350);
        }

        public override void draw()
        {
            // Depth from the sprite's bottom over the level height in pixels, e.g. bottom at 160
            // in a 320-pixel level gives 1 - 0.5 - 0.01 = 0.49, so lower pods get smaller values.
            layer = 1f-(position.Y + Main.podIdle.Height) / (Main.internalGame.currentLevel.tiles.GetLength(1) * Info.tileSize) - .01f;

            if (alive && openTimer<0)
                Main.spriteBatch.Draw(Main.podIdle, position, null, Color.White, 0, Vector2.Zero, 1, SpriteEffects.None, layer);

            if (!alive || openTimer >= 0)
                Main.spriteBatch.Draw(Main.podOpen, position, null, (alive)?(Color.White):(Color.Gray), 0, Vector2.Zero, 1, SpriteEffects.None, layer);

            base.draw();
        }

        public override void onActorDeath()
        {
            base.onActorDeath();
        }

        public override void update(Level currLevel)
        {
            ActorCenter = new Vector2(Main.podIdle.Width / 2, Main.banditPlayerIdle.Height / 2+3) + position;
            ActorBottomLeft = new Vector2(0, Main.banditPlayerIdle.Height) + position;
            ActorBottomRight = new Vector2(Main.banditPlayerIdle.Width / idleFrames, Main.banditPlayerIdle.Height) + position;
            ActorTopLeft = new Vector2(0, 0) + position;
            ActorTopRight = new Vector2(Main.banditPlayerIdle.Width / idleFrames, 0) + position;
            ActorCenterBottom = new Vector2((Main.banditPlayerIdle.Width / idleFrames) / 2, Main.banditPlayerIdle.Height) + position;

            // Drops every update; after a spawn's 100 it goes negative about a hundred updates
            // later, and draw returns to the idle sprite.
            openTimer--;

            if (alive)
            {
                // Spawns only on ticks where Main.timer is an exact multiple of spawnDelay, e.g.
                // 250, 500, 750 for a delay of 250, and only while under both maxSpawns and 6 net
                // spawns.
                if (spawnCount < maxSpawns && Main.timer % spawnDelay == 0 && netSpawn < 6)
                {
                    Main.internalGame.currentLevel.actors.Add(new Plantoid(position, this));
                    Main.internalGame.currentLevel.animinis.Add(new Cloud(position+new Vector2(4, 10)));
                    Main.internalGame.currentLevel.animinis.Add(new ElectricityEffect(position+new Vector2(5,0), Color.Green*.7f));
                    Sound.playSound(Main.bodyHitSfx, .5f, 10);
                    spawnCount++;

                    netSpawn++;
                    openTimer=100;
                }
            }
            else
                openTimer = 10;

            base.update(currLevel);
        }
    }
}
