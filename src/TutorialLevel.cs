/*
 * Builds the tutorial level on its first update. update runs the base level update first, so that
 * first base update sees the level before the room exists, and then calls initialize. initialize
 * does its work once, guarded by initialized. That pass makes the level dark, fills the tiles from
 * the tutorial layout, places a TutorialGiver, leaves the player an empty hand with no second
 * weapon, lights or pistol ammo, and sets the GUI mode to 0.
 */
using Microsoft.Xna.Framework;

namespace Quararo
{
    public class TutorialLevel : Level
    {
        public TutorialLevel()
            : base(-1, -1)
        {
        }

        public override void draw()
        {
            base.draw();
        }

        public override void drawActors()
        {
            base.drawActors();
        }

        public override void drawLevel()
        {
            base.drawLevel();
        }

        public override void initialize()
        {
            if (!initialized)
            {
                Info.dark = true;

                LevelFactory.generateTutorialRoom(ref this.tiles);

                // initialized is set before open locations and extensions are computed, so any
                // later call returns at once.
                initialized = true;

                this.addOpenLocations();

                if (!extendInit)
                {
                    assignExtentions();
                }

                this.type = LEVELTYPE.cellar;

                // (40 − 15) × tileSize puts the giver 25 tiles across and 25 down, nudged 5 units
                // left.
                this.actors.Add(new TutorialGiver(new Vector2((40 - 15) * Info.tileSize, (40 - 15) * Info.tileSize) - new Vector2(5, 0)));
                Main.internalGame.player.weapons[0] = new EmptyHand(Main.internalGame.player);
                Main.internalGame.player.weapons[1] = null;
                Main.internalGame.player.lightsLeft = 0;
                Main.internalGame.guiMode = 0;
                Main.internalGame.player.AMMO_pistol = 0;
            }
        }

        public override void update(ref Player player_, LEVELTYPE type)
        {
            base.update(ref player_, type);

            initialize();

            // This runs on every update, so the cloak timer is held at 1000 for as long as the
            // tutorial lasts.
            Main.internalGame.player.cloakTimer = 1000;
        }
    }
}
