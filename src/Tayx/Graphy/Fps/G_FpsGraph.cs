/*
 * Draws a scrolling FPS history graph on a UI image through a graph shader helper. On enable, Init
 * finds the manager and FPS monitor, wraps the image in a G_GraphShader and calls
 * UpdateParameters, which picks a material and array size from the manager's mode and sizes the
 * sample buffers. Each frame, UpdateGraph shifts in the newest FPS sample, rescales all samples,
 * the average and both thresholds against a slowly decaying maximum, and pushes them to the
 * shader.
 */
using System;
using Tayx.Graphy.Graph;
using UnityEngine;
using UnityEngine.UI;

namespace Tayx.Graphy.Fps
{
    public class G_FpsGraph : G_Graph
    {
        #region Variables -> Serialized Private

        [SerializeField] private Image m_imageGraph;

        [SerializeField] private Shader ShaderFull;
        [SerializeField] private Shader ShaderLight;

        #endregion



        #region Variables -> Private

        private GraphyManager m_graphyManager;
        private G_FpsMonitor  m_fpsMonitor;

        private G_GraphShader m_shader;

        private int   m_resolution = 150;
        private int[] m_baseValues;

        private int m_maxValue;

        #endregion



        #region Methods -> Private -> Event functions

        private void OnEnable()
        {
            Init();
        }

        private void Update()
        {
            UpdateGraph();
        }

        #endregion



        #region Methods -> Private

        private void Init()
        {
            // The manager is looked up anywhere under this object's root, not only on this object.
            m_graphyManager = transform.root.GetComponentInChildren<GraphyManager>();
            m_fpsMonitor    = GetComponent<G_FpsMonitor>();

            m_shader = new G_GraphShader();
            m_shader.Image = m_imageGraph;

            UpdateParameters();
        }

        #endregion



        #region Methods -> Protected -> Overrides

        protected override void UpdateGraph()
        {
            // Truncated, so a 0.016 s frame gives 62, not 62.5.
            int fps = (int)(1f / Time.unscaledDeltaTime);

            int currentMax = 0;

            // Shifts every sample one slot toward index 0, so the newest FPS lands in the last
            // slot and the oldest drops off, while tracking the largest sample in the window.
            for (int i = 0; i <= m_resolution - 1; i++)
            {
                if (i >= m_resolution - 1)
                {
                    m_baseValues[i] = fps;
                }
                else
                {
                    m_baseValues[i] = m_baseValues[i + 1];
                }

                if (currentMax < m_baseValues[i])
                {
                    currentMax = m_baseValues[i];
                }
            }

            // The scale jumps up at once to a new peak but shrinks only by one per frame: with a
            // scale of 120 and a window peak of 60, the next frame uses 119.
            m_maxValue = m_maxValue < 1 || m_maxValue <= currentMax ? currentMax : m_maxValue - 1;

            for (int i = 0; i <= m_resolution - 1; i++)
            {
                // Samples become fractions of the scale, so the current peak maps to at most 1.
                m_shader.Array[i] = (float)m_baseValues[i] / (float)m_maxValue;
            }

            m_shader.UpdatePoints();

            m_shader.Average = m_fpsMonitor.AverageFPS / m_maxValue;
            m_shader.UpdateAverage();

            m_shader.GoodThreshold    = (float)m_graphyManager.GoodFPSThreshold    / (float)m_maxValue;
            m_shader.CautionThreshold = (float)m_graphyManager.CautionFPSThreshold / (float)m_maxValue;
            m_shader.UpdateThresholds();
        }

        protected override void CreatePoints()
        {
            // Both buffers are reallocated at the current resolution, so earlier history is
            // discarded.
            m_shader.Array = new float[m_resolution];

            m_baseValues = new int[m_resolution];

            for (int i = 0; i < m_resolution; i++)
            {
                m_shader.Array[i] = 0f;
            }

            m_shader.GoodColor     = m_graphyManager.GoodFPSColor;
            m_shader.CautionColor  = m_graphyManager.CautionFPSColor;
            m_shader.CriticalColor = m_graphyManager.CriticalFPSColor;

            m_shader.UpdateColors();

            m_shader.UpdateArray();
        }

        #endregion



        #region Methods -> Public

        public void UpdateParameters()
        {
            switch (m_graphyManager.GraphyMode)
            {
                case GraphyManager.Mode.FULL:
                    // The mode sets the shader's array size and material before InitializeShader
                    // runs.
                    m_shader.ArrayMaxSize = 512;
                    m_shader.Image.material = new Material(ShaderFull);
                    break;
                case GraphyManager.Mode.LIGHT:
                    m_shader.ArrayMaxSize = 128;
                    m_shader.Image.material = new Material(ShaderLight);
                    break;
            }

            m_shader.InitializeShader();

            // The resolution must be read before CreatePoints, which sizes the buffers from it.
            m_resolution = m_graphyManager.FpsGraphResolution;

            CreatePoints();
        }

        #endregion
    }
}
