/*
 * Base with empty update, draw and secondaryDraw hooks that each game state may override.
 */
namespace Quararo
{
    public abstract class GameState
    {
        public virtual void update()
        {
        }
        public virtual void draw()
        {
        }
        public virtual void secondaryDraw()
        {
        }
    }
}
