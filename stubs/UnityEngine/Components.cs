// Stand-in for Unity's engine: the built-in components the scripts use. Nothing is simulated or
// drawn; each keeps what it was asked so that the host can read it back.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    [Flags]
    public enum RigidbodyConstraints
    {
        None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezeRotation = 112, FreezeAll = 126
    }

    public class Rigidbody : Component
    {
        public RigidbodyConstraints constraints;
        public Vector3 velocity;
        public bool useGravity = true;

        // One physics step of 0.02 s on a mass of 1.
        public void AddForce(Vector3 force) => velocity += force * 0.02f;
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider { }

    public class ControllerColliderHit
    {
        public ControllerColliderHit(GameObject hit) => gameObject = hit;
        public GameObject gameObject { get; }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        public float speed = 1;
        public void SetBool(string name, bool value) => parameters[name] = value;
        // A trigger stays set; GetBool reads it.
        public void SetTrigger(string name) => parameters[name] = true;
        public void SetFloat(string name, float value) => parameters[name] = value;
        public bool GetBool(string name) => parameters.TryGetValue(name, out object v) && (bool)v;
        public float GetFloat(string name) => parameters.TryGetValue(name, out object v) ? (float)v : 0;
    }

    public class Animation : Behaviour
    {
        string playing;
        /// <summary>
        /// Only records the name and returns nothing, while Unity's Animation.Play starts the clip
        /// and returns a bool.
        /// </summary>
        public void Play(string animation) => playing = animation;
        public bool IsPlaying(string animation) => playing == animation;
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        /// <summary>
        /// Plays nothing in this stub; Unity's AudioSource plays the clip once, scaled by
        /// volumeScale.
        /// </summary>
        public void PlayOneShot(AudioClip clip, float volumeScale = 1) { }
    }

    public class ParticleSystem : Component
    {
        public bool isStopped { get; private set; }
        public void Stop() => isStopped = true;
    }

    public class Camera : Behaviour { }
    public class Canvas : Behaviour { }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class Coroutine { }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public class HideInInspector : Attribute { }
    public class SpaceAttribute : Attribute { }
}
