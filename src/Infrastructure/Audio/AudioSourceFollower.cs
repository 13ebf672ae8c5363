/*
 * Component holding a transform to follow; FollowTarget is never serialized, so it starts null and
 * has to be set in code.
 */
using UnityEngine;

namespace Code.Infrastructure.Audio
{
    public class AudioSourceFollower : MonoBehaviour
    {
        [System.NonSerialized]
        public Transform FollowTarget;
    }
}
