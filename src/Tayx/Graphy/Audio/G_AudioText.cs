/*
 * A Unity component that periodically shows the audio monitor's peak decibel level in a UI Text.
 * Awake finds the GraphyManager under the root and the G_AudioMonitor on the same object, prepares
 * the shared float-to-string cache and reads the refresh rate. Update then adds up frame time and
 * rewrites the text only while spectrum data is available.
 */
using Tayx.Graphy.Utils;
using Tayx.Graphy.Utils.NumString;
using UnityEngine;
using UnityEngine.UI;

namespace Tayx.Graphy.Audio
{
    public class G_AudioText : MonoBehaviour
    {
        #region Variables -> Serialized Private

        [SerializeField] private Text m_DBText = null;

        #endregion

        #region Variables -> Private

        private int       m_TargetRefreshRate  = 4;
        private GraphyManager m_GraphyManager     = null;
        private G_AudioMonitor m_AudioGraphMonitor = null;
        private float         m_TimerOffset        = 0;

        #endregion

        #region Methods -> Unity Functions

        private void Awake()
        {
            Init();
        }

        private void Update()
        {
            if (m_AudioGraphMonitor.SpectrumDataAvailable)
            {
                // With a rate of 4 the text refreshes once the summed time passes 0.25 s; the
                // frame that refreshes adds no deltaTime.
                if (m_TimerOffset > 1f / m_TargetRefreshRate)
                {
                    m_TimerOffset = 0;

                    // Clamping to -80..0 keeps the value inside the range the cache was prepared
                    // for.
                    m_DBText.text = G_FloatString.ToStringNonAlloc(Mathf.Clamp(m_AudioGraphMonitor.MaxDB, -80, 0));
                }
                else
                {
                    m_TimerOffset += Time.deltaTime;
                }
            }
        }

        #endregion

        #region Methods -> Private

        private void Init()
        {
            // Reinitializes the shared cache only when it is not ready or does not span -1000 to
            // 16384.
            if (!G_FloatString.Inited || G_FloatString.MinValue > -1000 || G_FloatString.MaxValue < 16384)
            {
                G_FloatString.Init(-1001, 16386, 1);
            }

            m_GraphyManager     = transform.root.GetComponentInChildren<GraphyManager>();
            m_AudioGraphMonitor = GetComponent<G_AudioMonitor>();

            UpdateParameters();
        }

        #endregion

        #region Methods -> Public

        /// <summary>
        /// Re-reads the rate from the manager; this dereferences m_GraphyManager, so it works only
        /// after Init.
        /// </summary>
        public void UpdateParameters()
        {
            m_TargetRefreshRate = m_GraphyManager.AudioTextUpdateRate;
        }

        #endregion
    }
}
