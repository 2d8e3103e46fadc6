using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Quararo
{
	//a gun the player pickups
	public class Pistol:Gun
	{
		public Pistol(Actor owner):base(owner)
		{
			weaponTier = WeaponTier.Standard;
			weaponType = WeaponType.pistol;
			this.fireSpeed = 10; //automatic weapon rate of fire
			this.automatic = false;
			this.holdDistance = 5f; //distance from player
			this.recoil = .2f;
			viewDistance = 9.5f;
			formalName = "Pistol";
			texture = Main.pistol;
			description = "Low Accuracy";

			STAT_FIRESPEED = 5;
			STAT_ACCURACY = 3;
			STAT_DAMAGE = 2;
			STAT_RANGE = 3;
		}
		public override void update (Vector2 ActorCenter,float aimAngle, float projectileSpeed)
		{
			position = Info.PolarToVector2(holdDistance,aimAngle,1,.5f)+ActorCenter;//update position
			this.projectileSpeed = projectileSpeed;
			rotation = aimAngle; //Aim the gun
			base.update (ActorCenter,aimAngle, projectileSpeed);
		}
		public override void draw (){
			Main.spriteBatch.Draw(Main.pistol, position, null, owner.color*owner.alpha, rotation , new Vector2(2,3) , 1, owner.facing == -1 ? SpriteEffects.FlipVertically : SpriteEffects.None , layer-.01f);
		}
		public override void fire(float inaccuracy) {

			// The cooldown check gates both the shot and the dry-fire click, so holding the
			// trigger while empty clicks at most once per fireSpeed ticks.
			if (fireTimer <= 0) {//are weapon cooled off?
				if(owner.AMMO_pistol!=0){
					Sound.playSound(Main.pistol2, 15);
					owner.AMMO_pistol --;
					// The muzzle flash sits pistol width plus hold distance ahead of the actor's
					// center along the barrel.
					Main.internalGame.currentLevel.animinis.Add(new GunFlash(actorsCenter+(Info.PolarToVector2((Main.pistol.Width+holdDistance),rotation,1,1))));
					Main.internalGame.currentLevel.projectiles.Add(new Bullet(rotation+Info.randomCone(inaccuracy*1.7f),position+(Info.PolarToVector2(Main.pistol.Width,rotation,1f,.5f)),projectileSpeed,owner,1));//create a new projectile at the guns current location
					Camera2D.cameraPos += new Vector2((float)Math.Cos (rotation),(float)Math.Sin (rotation))*5; //add recoil to camera's movement
					owner.velocity -= new Vector2((float)Math.Cos (rotation)*recoil,(float)Math.Sin (rotation)*recoil); //add recoil to owners movement (throwing them back)
					base.fire(inaccuracy);
				}else{
					Sound.playSound(Main.dryFireSfx, 15);
					Main.internalGame.currentLevel.pointHolder.outOfAmmo = true;
				}
				// The timer is reset on a dry fire too, so an empty gun still has to cool down.
				fireTimer = fireSpeed; //cool down weapon
			}
		}





	}
}
