// Stand-in for Thinksquirrel's CameraShake component: a shake moves the transform to and fro for its shakes, decaying, and IsShaking holds meanwhile.
using System;
using UnityEngine;

namespace Thinksquirrel.Utilities
{
    public class CameraShake : MonoBehaviour
    {
        public enum ShakeType { CameraMatrix, LocalPosition }

        public int numberOfShakes = 2;
        public Vector3 shakeAmount = new Vector3(1f, 1f, 0f);
        public float distance = 0.1f;
        public float speed = 2f;
        public float decay = 0.2f;

        bool shaking;
        float elapsed, duration, amplitude, fade;
        int shakes;
        Vector3 direction, origin;

        public bool IsShaking()
        {
            return shaking;
        }

        public void Shake()
        {
            Shake(ShakeType.LocalPosition, numberOfShakes, shakeAmount, Vector3.zero, distance, speed, decay, 1f, true);
        }

        /// <summary>
        /// This stub ignores shakeType, rotationAmount, guiShakeModifier and multiplyByTimeScale
        /// and only moves the local position, whereas the public component can also rotate and
        /// shake the camera matrix.
        /// </summary>
        public void Shake(ShakeType shakeType, int numberOfShakes, Vector3 shakeAmount, Vector3 rotationAmount, float distance, float speed, float decay, float guiShakeModifier, bool multiplyByTimeScale)
        {
            if (shaking) transform.localPosition = origin;
            origin = transform.localPosition;
            direction = shakeAmount;
            amplitude = distance;
            fade = decay;
            shakes = Math.Max(1, numberOfShakes);
            // one shake goes out and back twice over the distance at the given speed
            duration = shakes * 4f * distance / Math.Max(speed, 0.0001f);
            elapsed = 0f;
            shaking = true;
        }

        void LateUpdate()
        {
            if (!shaking) return;
            elapsed += Time.deltaTime;
            if (elapsed >= duration)
            {
                transform.localPosition = origin;
                shaking = false;
                return;
            }
            float t = elapsed / duration * shakes;
            float scale = amplitude * MathF.Pow(1f - fade, MathF.Floor(t)) * MathF.Sin(t * 2f * MathF.PI);
            transform.localPosition = origin + direction * scale;
        }
    }
}
