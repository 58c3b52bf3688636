// The prefabs that Resources.Load/LoadAll and the scenes' fields need, as blank placeholders: no
// art, only the tags, components and children that the scripts look up.
using FMODUnity;
using StandIn;
using UnityEngine;
using static Host.Build;

namespace Host
{
    internal static class Prefabs
    {
        /// <summary>The seven characters in index order; CharacterSelection cycles 0..6.</summary>
        public static readonly string[] CharacterTags =
            { "Player_Film", "Player_CA", "Player_IM", "Player_EM", "Player_TV", "Player_VFX", "Player_Ton" };

        public static void Register()
        {
            Engine.MakingAssets = true;
            foreach (var tag in CharacterTags)
                Engine.RegisterAsset("Prefabs/" + tag, Character(tag));
            foreach (var sound in new[] { "JumpSound", "CutOut", "PunchSound", "SpawnSound", "WoodFall" })
                Engine.RegisterAsset("Sounds/" + sound, Emitter(sound, true).gameObject);
            Engine.MakingAssets = false;
        }

        /// <summary>Root with the tag, a body, a box collider and an Animator; a mesh child; the sound child named like the tag.</summary>
        private static GameObject Character(string tag)
        {
            var root = Obj(tag.Substring("Player_".Length), tag: tag);
            root.AddComponent<Rigidbody>();
            var box = root.AddComponent<BoxCollider>();
            box.size = new Vector3(0.5f, 1, 0.5f);
            box.center = new Vector3(0, 0.5f, 0);
            root.AddComponent<Animator>();
            // The model's own units are a quarter of the world's: the push scripts size their hand
            // hitbox in them (reaching out in front of the body); a box collider added to it fits the body.
            var mesh = Obj("Mesh", new Vector3(0, 0.5f, 0), root);
            mesh.transform.localScale = new Vector3(4, 4, 4);
            mesh.AddComponent<SkinnedMeshRenderer>().localBounds = new Bounds(Vector3.zero, new Vector3(0.125f, 0.25f, 0.08f));
            if (tag != "Player_VFX") Emitter(tag, false, root);
            return root;
        }
    }
}
