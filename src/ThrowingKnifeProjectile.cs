/*
 * Declares an empty internal class with no fields or methods.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Quararo
{
    class ThrowingKnifeProjectile
    {
    }
}
