// Stand-in for the data glove's C# wrapper: only what src/Move.cs calls. The host plugs gloves in and sets the readings.
using System.Collections.Generic;
using System.IO;

namespace FDTGloveUltraCSharpWrapper
{
    public class CfdGlove
    {
        public static readonly HashSet<string> pluggedPorts = new HashSet<string>();
        // Scaled readings, 0 to 1, of sensors 0 to 13 for the current frame.
        public static readonly float[] sensorsScaled = new float[14];
        bool open;

        public void Open(string port)
        {
            if (!pluggedPorts.Contains(port))
            {
                throw new IOException("No glove on " + port);
            }
            open = true;
        }

        public bool IsOpen() => open;

        public float GetSensorScaled(int sensor) => sensorsScaled[sensor];
    }
}
