/*
 * Gives its owner a short-range melee swing that damages every living, damageable enemy within
 * swingRadius that lies inside a half-circle around the aim, or any such enemy very close by. fire
 * acts only once swingTimer exceeds swingSpeed. It then spawns a slice effect, applies damage and
 * score flags, may gib dead enemies, kicks the camera and hands off to the base fire. update lets
 * a fresh right-click set the swing and unsheath timers before the base update runs. draw places
 * the blade from the owner's facing and rested state.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Quararo
{
    public class Knife : Melee
    {
		public Knife(Actor owner)
            : base(owner)
        {
            // fire swings only when swingTimer is greater than this, so 40 is the threshold a
            // swing must pass.
            swingSpeed = 40;
            automatic = false;

            formalName = "Hunting Knife";

            weaponTier = WeaponTier.Standard;

            description = "No Reflectivity";

            // fire does not read these stats; its damage is a fixed 2 per hit.
            STAT_FIRESPEED   = 2;
            STAT_ACCURACY    = 5;
            STAT_DAMAGE      = 5;
            STAT_RANGE       = 1;
        }

        public override void draw()
        {
            // When unsheathed and facing right the right-hand hold position is used; otherwise
            // holdPos keeps whatever value it already has.
            if (!rested && owner.facing == 1)
                holdPos = rightHoldPos;

            // While rested the blade bobs up to one pixel on the sine; while unsheathed it sits
            // fixed one pixel up.
            Main.spriteBatch.Draw(Main.knife, owner.position + holdPos + ((!rested)? new Vector2(0, -1):new Vector2(0, (float)Math.Sin(Main.timer / 5))), null, Color.White * owner.alpha, rotation + rotationAdd, originPos, 1, owner.facing == -1 ? SpriteEffects.FlipVertically : SpriteEffects.None, layer - .01f);
            base.draw();
        }

        public override void fire(float inaccuracy)
        {
            // The two bounds sit a quarter turn either side of the aim angle, so the hit arc is a
            // half-circle centred on where the owner aims.
            float swingAngle = owner.aimAngle + MathHelper.PiOver2;
            float negSwingAngle = owner.aimAngle - MathHelper.PiOver2;

            // Camera shake
            int finalCamShake = 1;

            // Below the threshold nothing happens at all, not even the slice effect or sound.
            if (swingTimer > swingSpeed)
            {
                Vector2 swingOrigin = Main.internalGame.player.position + originPos;
                Main.internalGame.currentLevel.animinis.Add(new SliceAnim(ref swingOrigin, owner.facing, 1));

                // This becomes true when at least one enemy was hit, and the sharpAim penalty
                // below fires only when it stays false.
                bool hit = false;

                // Indexes the actor list directly so damage and flags are written to the list
                // entry; only Enemy actors that are alive and takesDamage are considered.
                for (int i = 0; i < Main.internalGame.currentLevel.actors.Count; i++)
                {
                    if (Main.internalGame.currentLevel.actors[i] is Enemy)
                    {
                        Enemy currEnemy = (Enemy)Main.internalGame.currentLevel.actors[i];
                        if (currEnemy.alive && currEnemy.takesDamage)
                        {
                            if (Vector2.Distance(currEnemy.ActorCenter, owner.ActorCenter) < swingRadius)
                            {
                                // An enemy inside swingRadius is hit if its angle falls between
                                // the two bounds, or at any angle if its center is under 15 units
                                // away.
                                if (Info.between(Info.angleBetween(owner.ActorCenter, currEnemy.ActorCenter, owner.aimAngle), negSwingAngle, swingAngle) || Vector2.Distance(currEnemy.ActorCenter, owner.ActorCenter) < 15)
                                {
                                    Main.internalGame.currentLevel.actors[i].health -= 2;

                                    Main.internalGame.currentLevel.actors[i].cryTimer = 10;
                                    Main.internalGame.currentLevel.pointHolder.enemyHits++;
                                    Main.internalGame.currentLevel.pointHolder.brute = true;
                                    Main.internalGame.currentLevel.animinis.Add(new Riser(position, "" + 2, .3f, Color.White));
									// Any hit raises the camera kick from 1 to 5.
									finalCamShake = 5;
                                    hit=true;
                                    Sound.playSound(Main.splatSfx, 10);
                                }
                                // This test sits outside the angle test, so any enemy in radius
                                // with health at or below zero may gib: 30 percent of the time, or
                                // always with the EAG skill.
                                if (Main.internalGame.currentLevel.actors[i].canGib && Main.internalGame.currentLevel.actors[i].health <= 0)
                                    if (Main.r.Next(100) < 30 || Main.internalGame.player.skills.Contains("EAG"))
                                    {
                                        Main.internalGame.currentLevel.actors[i].gibbed = true;
                                        // Gives 5 to 9 gibs plus additionalGibs, e.g. Next(5)
                                        // returning 2 with 1 extra gib gives 8.
                                        int finalGibs = Main.r.Next(5) + 5 + Main.internalGame.player.additionalGibs;
                                        Sound.playSound(Main.splatSfx, 10);
                                        for (int g = 0; g < finalGibs; g++)
                                        {
                                            // Each gib flies somewhere in a cone of pi/3 around
                                            // the aim.
                                            float gibDir = (owner.aimAngle + Info.randomCone((float)Math.PI / 3));
                                            Main.internalGame.currentLevel.gameObjects.Add(new Gib(position, gibDir, Main.r.Next(5, 9)));
                                        }
                                    }
                            }
                        }
                    }
                }
                // Pushes the camera along the aim direction by 1 on a miss or 5 on a hit.
                Camera2D.cameraPos += new Vector2((float)Math.Cos(owner.aimAngle), (float)Math.Sin(owner.aimAngle)) * finalCamShake;

                if (!hit)
                    Main.internalGame.currentLevel.pointHolder.sharpAim = false;

                Sound.playSound(Main.sliceSfx, -.1f, 10);

                base.fire(inaccuracy);
            }
        }

        public override void update(Vector2 ActorCenter, float aimAngle, float projectileSpeed)
        {
            // Acts once per press: RightButton must read Pressed on Main.ms and Released on
            // Main.oms.
            if (Main.ms.RightButton.Equals(ButtonState.Pressed) && Main.oms.RightButton.Equals(ButtonState.Released))
            {
                // 30 does not exceed swingSpeed of 40, so fire does nothing while swingTimer holds
                // this value.
                swingTimer = 30;
                unsheathTimer = 20;
            }
            base.update(ActorCenter, aimAngle, projectileSpeed);
        }
    }
}
