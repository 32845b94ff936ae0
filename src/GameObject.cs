/*
 * Bundles one entity's 3D model with its position, rotation, velocity and scale, which start as
 * zero vectors and 1.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace DCypher
{
    class GameObject
    {
        public Vector3 position = Vector3.Zero;
        public Vector3 rotation = Vector3.Zero;
        public Vector3 velocity = Vector3.Zero;
        public float scale = 1;
        public Model model;
        /// <summary>
        /// Starts false, since the empty constructor never sets it.
        /// </summary>
        public bool alive;
        public GameObject() {}
    }
}
