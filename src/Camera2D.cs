/*
 * Static camera shared by the whole game: GetTransformation builds the world-to-screen matrix from
 * position, zoom and rotation, and returnCamera eases cameraPos toward a focus point a fraction at
 * a time.
 */
using System;
using Microsoft.Xna.Framework;

namespace Quararo
{
    public static class Camera2D
    {
        public static float cameraZoom = 3f;
        public static float cameraRotation = 0f;
        public static float defaultZoom = 1.6f;
        public static Vector2 cameraPos = new Vector2(0, 0);
        public static float cameraSpeed = 0.05f;
        /// <summary>
        /// Moves cameraPos to the origin, rotates, scales, then shifts the origin to the
        /// back-buffer center, so cameraPos lands mid-screen. Zoom is floored at float.Epsilon so
        /// the matrix stays invertible for the mouse mapping.
        /// </summary>
        public static Matrix GetTransformation(Vector2 pos, float zoom, float rotation)
        {
            if (zoom < float.Epsilon)
                zoom = float.Epsilon;
            return Matrix.CreateTranslation(new Vector3(-pos.X, -pos.Y, 0)) *
                Matrix.CreateRotationZ(rotation) *
                Matrix.CreateScale(new Vector3(zoom, zoom, 1.0f)) *
                Matrix.CreateTranslation(new Vector3(Main.graphics.PreferredBackBufferWidth * 0.5f,
                Main.graphics.PreferredBackBufferHeight * 0.5f, 0));
        }
        /// <summary>
        /// Each axis moves by cameraSpeed times its remaining gap: X at 0 heading for 100 goes to
        /// 5, then 9.75, and never overshoots.
        /// </summary>
        public static void returnCamera(Vector2 focus)
        {
            if (cameraPos.X > focus.X)
            {
                cameraPos.X -= Math.Abs(cameraPos.X - focus.X) * cameraSpeed;
            }
            if (cameraPos.X < focus.X)
            {
                cameraPos.X += Math.Abs(cameraPos.X - focus.X) * cameraSpeed;
            }
            if (cameraPos.Y > focus.Y)
            {
                cameraPos.Y -= Math.Abs(cameraPos.Y - focus.Y) * cameraSpeed;
            }
            if (cameraPos.Y < focus.Y)
            {
                cameraPos.Y += Math.Abs(cameraPos.Y - focus.Y) * cameraSpeed;
            }
        }
    }
}
