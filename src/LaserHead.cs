/*
 * Instant laser. On each update, after the base projectile update, it steps along its velocity in
 * tenths, adding three trail effects at every step until a sampled point falls inside a wall tile.
 * It then removes itself from the level's projectiles, and it draws nothing of its own.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Quararo
{
	//Projectiles that the player throws at their enemies
	class LaserHead:Projectile
	{
		public LaserHead(float angle, Vector2 position,float speed,Actor owner,float damage):base(angle, position, speed, owner, damage)
		{
			lightColor = Color.Cyan;
		}

		public override void update (Level level)
		{
			base.update (level);
			move();
		}
		public override void draw(){
		}

		public void move(){
			int step = 0;
			while(true){
				// Each step moves a tenth of the velocity. The two extra trails sit half a
				// velocity behind and ahead, which fills the gaps between samples. The loop ends
				// only at a wall tile.
				Vector2 pos = position + velocity*(step/10f);
				if(Main.internalGame.currentLevel.getTileAt(pos.X,pos.Y) is Wall){
					break;
				}
				Main.internalGame.currentLevel.animinis.Add (new LaserTrail(pos));
				Main.internalGame.currentLevel.animinis.Add (new LaserTrail(pos - (velocity/2f)));
				Main.internalGame.currentLevel.animinis.Add (new LaserTrail(pos + (velocity/2f)));
				step ++;
			}
			Main.internalGame.currentLevel.projectiles.Remove (this);

		}
	}
}
