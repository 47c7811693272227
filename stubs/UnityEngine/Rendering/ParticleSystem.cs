// Stand-in for the Unity engine type UnityEngine.ParticleSystem with its MainModule,
// EmissionModule, VelocityOverLifetimeModule and MinMaxCurve: no particles are simulated; the
// system keeps the settings the scripts read and write. As in Unity, a module is a view: a
// copy of it still writes to its ParticleSystem.
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        private MinMaxCurve startSpeedCurve = new MinMaxCurve(5f);
        private bool emissionEnabled = true;
        private MinMaxCurve emissionRate = new MinMaxCurve(10f);
        private MinMaxCurve velocityY = new MinMaxCurve(0f);
        private float lifetime = 5f;
        private float size = 1f;
        private bool playing = true;

        public MainModule main
        {
            get { return new MainModule(this); }
        }

        public EmissionModule emission
        {
            get { return new EmissionModule(this); }
        }

        public VelocityOverLifetimeModule velocityOverLifetime
        {
            get { return new VelocityOverLifetimeModule(this); }
        }

        /// <summary>Legacy: the same flag as emission.enabled.</summary>
        public bool enableEmission
        {
            get { return emissionEnabled; }
            set { emissionEnabled = value; }
        }

        /// <summary>Legacy: the lifetime of new particles, in seconds.</summary>
        public float startLifetime
        {
            get { return lifetime; }
            set { lifetime = value; }
        }

        /// <summary>Legacy: the size of new particles.</summary>
        public float startSize
        {
            get { return size; }
            set { size = value; }
        }

        public bool isPlaying
        {
            get { return playing; }
        }

        public void Play()
        {
            playing = true;
        }

        /// <summary>Removes the live particles; the system keeps playing.</summary>
        public void Clear()
        {
        }

        public struct MainModule
        {
            private readonly ParticleSystem system;

            internal MainModule(ParticleSystem system)
            {
                this.system = system;
            }

            public MinMaxCurve startSpeed
            {
                get { return system.startSpeedCurve; }
                set { system.startSpeedCurve = value; }
            }
        }

        public struct EmissionModule
        {
            private readonly ParticleSystem system;

            internal EmissionModule(ParticleSystem system)
            {
                this.system = system;
            }

            public bool enabled
            {
                get { return system.emissionEnabled; }
                set { system.emissionEnabled = value; }
            }

            public MinMaxCurve rateOverTime
            {
                get { return system.emissionRate; }
                set { system.emissionRate = value; }
            }
        }

        public struct VelocityOverLifetimeModule
        {
            private readonly ParticleSystem system;

            internal VelocityOverLifetimeModule(ParticleSystem system)
            {
                this.system = system;
            }

            public MinMaxCurve y
            {
                get { return system.velocityY; }
                set { system.velocityY = value; }
            }
        }

        /// <summary>
        /// A value that is either one constant or a random pick between two constants (curves
        /// are not supported). constant and constantMax are the same number, as in Unity.
        /// </summary>
        public struct MinMaxCurve
        {
            private float min;
            private float max;

            public MinMaxCurve(float constant)
            {
                min = 0f;
                max = constant;
            }

            public MinMaxCurve(float min, float max)
            {
                this.min = min;
                this.max = max;
            }

            public float constant
            {
                get { return max; }
            }

            public float constantMin
            {
                get { return min; }
            }

            public float constantMax
            {
                get { return max; }
            }

            public static implicit operator MinMaxCurve(float constant)
            {
                return new MinMaxCurve(constant);
            }
        }
    }
}
