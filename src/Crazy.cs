/*
 * Drives a melee enemy that drifts toward the player and cuts them at close range. Each update
 * runs base logic, then think while alive or velocity decay once dead, then move after liveTimer
 * passes Info.globalAIBegin, and finally rebuilds the hitbox points from the bandit idle sheet's
 * size. think sets destination and triggers slice, move turns destination into velocity and steps
 * only onto Ground tiles, and draw picks a sheet from animationState.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;

namespace Quararo
{
    class Crazy : Enemy
    {
        /// <summary>
        /// Countdown between cuts. think lowers it by one per call, a cut needs it below zero, and
        /// the cut resets it to 100, so at least 101 think calls pass between cuts.
        /// </summary>
        int sliceTimer = 100;
        public Crazy(Vector2 pos) : base(pos)
        {
            movementSpeed = 1.05f;
            defaultMovementSpeed = movementSpeed;
            animationSpeed = 25;
            idleFrames = 3;
            moveFrames = 4;
            health = 4;
            maxHealth = health;
            goldWorth = (int)maxHealth;
            projectileSpeed = 0.5f;
            inaccuracy = 0.2f;
            actorType = ACTORTYPE.Humanoid;
            destination = pos;

            actTimer = Main.r.Next(1, 1000);
        }

        public override void update(Level currLevel)
        {
            base.update(currLevel);

            if (alive)
                think();
            else
                velocity *= 0.9f;

            if (liveTimer > Info.globalAIBegin)
                move();

            // Frame width is the sheet Width / idleFrames. For example, a 60-pixel sheet with 3
            // frames gives a 20-wide frame, so the center sits 10 right of position and 3 below
            // mid-height.
            ActorCenter = new Vector2(Main.banditPlayerIdle.Width / idleFrames / 2, Main.banditPlayerIdle.Height / 2 + 3) + position;

            ActorBottomLeft = new Vector2(0, Main.banditPlayerIdle.Height) + position;
            ActorBottomRight = new Vector2(Main.banditPlayerIdle.Width / idleFrames, Main.banditPlayerIdle.Height) + position;

            ActorTopLeft = new Vector2(0, 0) + position;
            ActorTopRight = new Vector2(Main.banditPlayerIdle.Width / idleFrames, 0) + position;

            ActorCenterBottom = new Vector2(Main.banditPlayerIdle.Width / idleFrames / 2, Main.banditPlayerIdle.Height) + position;
        }

        public void slice()
        {
            // Use Soul Flame
            if (Main.internalGame.player.soulFlame)
            {
                // The flame is used up on any cut while it is lit, whether or not the roll
                // succeeds. On success the 1 health given here cancels the 1 taken below.
                Main.internalGame.player.soulFlame = false;
                if (Info.percentChance(Info.soulFlameChance))
                {
                    Main.internalGame.player.health += 1;
                    Sound.playSound(Main.fireLitSfx, 0f);
                    Main.internalGame.currentLevel.animinis.Add(new Riser(position, "Soul Flame", 1f, Color.White));
                }
            }

            Sound.playSound(Main.sliceSfx, 30);
            Sound.playSound(Main.bloodSfx, 0);
            animationState = "slice";
            Main.internalGame.player.health -= 1;
            Main.internalGame.currentLevel.pointHolder.damageCount++;
            Main.internalGame.currentLevel.animinis.Add(new Riser(position, "" + 1, 0.3f, Color.Red));
            Main.internalGame.player.cryTimer = 10;
            Main.internalGame.currentLevel.animinis.Add(new Cloud(position));
            // The slash effect sits 10 units toward the facing side and 4 down, so facing -1 puts
            // it at x - 10.
            Vector2 sliceSpot = position + new Vector2(10 * facing, 4);
            Main.internalGame.currentLevel.animinis.Add(new SliceAnim(ref sliceSpot, facing, 0));
        }

        public void think()
        {
            // Poisoned
            if (poisonStack > 0)
                this.color = Color.Lerp(Color.LightGreen, Color.White, 0.4f);

            try
            {
                sliceTimer--;
                if (alerted && Main.internalGame.currentLevel.player.alive)
                {
                    // Any integer modulo 1 is zero, so while alerted the destination is re-picked
                    // on every call, jittered around the player on each axis.
                    if (actTimer % 1 == 0)
                        destination = Main.internalGame.player.position + new Vector2(Main.r.Next(-15, 15), Main.r.Next(-15, 15));

                    // A cut needs every condition at once. If any fails, sliceTimer just keeps
                    // falling, so the cut fires on the first call where all hold.
                    if (liveTimer > Info.globalAIBegin && sliceTimer < 0 &&
                        Vector2.Distance(position, Main.internalGame.player.position) < 19 && cryTimer <= 0 &&
                        currentLevel.player.dashingTimer == 0 && !Main.internalGame.player.cloaked)
                    {
                        slice();
                        sliceTimer = 100;
                    }
                }
                else
                {
                    // Wander around on the ground
                    if (actTimer % 150 == 0)
                    {
                        // The random spot is accepted only on a Ground tile. Otherwise the old
                        // destination stays until the next multiple of 150.
                        Vector2 randomSpot = position + new Vector2(Main.r.Next(-10, 10), Main.r.Next(-10, 10));
                        if (currentLevel.getTileAt(randomSpot.X, randomSpot.Y) is Ground)
                        {
                            destination = randomSpot;
                        }
                    }
                }
            }
            catch (Exception)
            {

            }
        }

        public override void onActorDeath()
        {
 	        base.onActorDeath();
        }

        public void move()
        {
            bool moving = false; // Has the AI walked or not?

            if (alive)
            {
                animationState = "idle";
                // Pushing stops within 10 units of destination and whenever straightShot is false,
                // leaving only existing velocity.
                if (Vector2.Distance(position, destination) >= 10 && straightShot)
                {
                    // Scary, slow movement
                    if (position.X < destination.X)
                    {
                        // Each axis gains movementSpeed / 10 × Info.timeScale per tick, which is
                        // 0.105 at speed 1.05 and time scale 1. This method never damps it while
                        // the enemy is alive.
                        velocity.X += (movementSpeed / 10) * Info.timeScale;
                        moving = true;
                        // Dust spawns on ticks where Main.timer is a multiple of 10, once per
                        // pushing axis, so diagonal travel adds two puffs.
                        if (Main.timer % 10 == 0)
                            currentLevel.animinis.Add(new DustTrail(ActorCenterBottom));
                    }
                    if (position.X > destination.X)
                    {
                        velocity.X -= (movementSpeed / 10) * Info.timeScale;
                        moving = true;
                        if (Main.timer % 10 == 0)
                            currentLevel.animinis.Add(new DustTrail(ActorCenterBottom));
                    }

                    if (position.Y < destination.Y)
                    {
                        velocity.Y += (movementSpeed / 10) * Info.timeScale;
                        moving = true;
                        if (Main.timer % 10 == 0)
                            currentLevel.animinis.Add(new DustTrail(ActorCenterBottom));
                    }
                    if (position.Y > destination.Y)
                    {
                        velocity.Y -= (movementSpeed / 10) * Info.timeScale;
                        moving = true;
                        if (Main.timer % 10 == 0)
                            currentLevel.animinis.Add(new DustTrail(ActorCenterBottom));
                    }
                }
            }

            animationState = "idle";

            // Probes start from ActorCenter. Vertical motion alone is tested, then horizontal
            // alone, and each axis is zeroed on a Wall. Position moves only if the combined step
            // lands on Ground; any other tile holds the enemy in place with its velocity kept.
            Tile checker = currentLevel.getTileAt(ActorCenter.X, ActorCenter.Y + velocity.Y);
            if (checker is Wall)
                velocity.Y = 0;

            checker = currentLevel.getTileAt(ActorCenter.X + velocity.X, ActorCenter.Y);
            if (checker is Wall)
                velocity.X = 0;

            checker = currentLevel.getTileAt(ActorCenter.X + velocity.X, ActorCenter.Y + velocity.Y);
            if (checker is Ground)
            {
                position += velocity;

                if (moving)
                    animationState = "move";
            }
        }

        public override void draw()
        {
            animationState = animationState.ToLower();

            if (alive)
            {
                // "slice" reuses the move sheet, and any other state draws no body.
                switch (animationState)
                {
                    case ("idle"):
                        Animation.drawAnimatedSprite(Main.crazyIdle, idleFrames, animationSpeed / idleFrames, position,
                            facing, color, 1f, ref currentFrame, 0, layer);
                        break;
                    case ("move"):
                        Animation.drawAnimatedSprite(Main.crazyMove, moveFrames, animationSpeed / moveFrames, position,
                            facing, color, 1f, ref currentFrame, 0, layer);
                        break;
                    case ("slice"):
                        Animation.drawAnimatedSprite(Main.crazyMove, moveFrames, animationSpeed / moveFrames, position,
                            facing, color, 1f, ref currentFrame, 0, layer);
                        break;
                }

                // The cry overlay uses the same currentFrame at 90% white, just behind on layer -
                // 0.1, for idle and move only.
                if (cryTimer > 0)
                {
                    switch (animationState)
                    {
                        case ("idle"):
                            Animation.drawAnimatedSprite(Main.cryIdle, idleFrames, animationSpeed / idleFrames, position,
                                facing, Color.White * 0.9f, 1f, ref currentFrame, 0, layer - 0.1f);
                            break;
                        case ("move"):
                            Animation.drawAnimatedSprite(Main.cryMove, moveFrames, animationSpeed / moveFrames, position,
                                facing, Color.White * 0.9f, 1f, ref currentFrame, 0, layer - 0.1f);
                            break;
                    }
                }
            }

            if (!alive)
                Main.spriteBatch.Draw(((gibbed) ? gibTexture : Main.crazyDead), position, null, color, 0, Vector2.Zero, 1f,
                    ((facing) == 1) ? SpriteEffects.FlipHorizontally : SpriteEffects.None,
                    layer);
            base.draw();
        }
    }
}
