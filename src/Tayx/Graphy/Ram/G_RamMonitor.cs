/*
 * Samples Unity's profiler memory counters once per frame in Update, converts them from bytes to
 * megabytes, and caches them in fields that the read-only properties expose. Readers see the
 * latest frame's values, or zero before the first Update.
 */
using UnityEngine;
using UnityEngine.Profiling;

namespace Tayx.Graphy.Ram
{
    /// <summary>
    /// Class that supplies the memory info used by the RAM module
    /// </summary>
    public class G_RamMonitor : MonoBehaviour
    {
        #region Variables -> Private

        float allocatedRam;
        float reservedRam;
        float monoRam;

        #endregion

        #region Compute -> Private

        private void Update()
        {
            // The float cast comes before the division by 1048576 (1024 × 1024), so fractions
            // survive. For example, 1572864 bytes gives 1.5.
            allocatedRam = (float) Profiler.GetTotalAllocatedMemoryLong()     / 1048576;
            reservedRam  = (float) Profiler.GetTotalReservedMemoryLong()      / 1048576;
            monoRam      = (float) Profiler.GetMonoUsedSizeLong() / 1048576;
        }

        #endregion

        #region Getters -> Public

        public float AllocatedRam
        {
            get { return allocatedRam; }
        }

        public float ReservedRam
        {
            get { return reservedRam; }
        }

        public float MonoRam
        {
            get { return monoRam; }
        }

        #endregion
    }
}
