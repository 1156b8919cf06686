/*
 * Builds an on-screen help overlay at startup. Awake creates a "Frame Counter" object under the
 * main camera and gives it a TextMeshPro drawn as an overlay, with a font and material loaded from
 * Resources. It then pins the text to one screen corner and fills in the help text.
 * Set_FrameCounter_Position needs the camera and text container fields that Awake assigns first.
 */
using UnityEngine;

namespace TMPro.Examples
{
	public class TMPro_InstructionOverlay : MonoBehaviour
	{
		public enum FpsCounterAnchorPositions
		{
			TopLeft,
			BottomLeft,
			TopRight,
			BottomRight
		}

		/// <summary>
		/// Read only once, in Awake, so changing it later does not move the text.
		/// </summary>
		public FpsCounterAnchorPositions AnchorPosition = FpsCounterAnchorPositions.BottomLeft;

		private void Awake()
		{
			// Awake runs only once, so a component that is disabled at load never builds the
			// overlay.
			if (!base.enabled)
			{
				return;
			}
			m_camera = Camera.main;
			GameObject gameObject = new GameObject("Frame Counter");
			frameCounter_transform = gameObject.transform;
			// Parenting to the camera makes the text follow the camera as it moves.
			frameCounter_transform.parent = m_camera.transform;
			frameCounter_transform.localRotation = Quaternion.identity;
			m_TextMeshPro = gameObject.AddComponent<TextMeshPro>();
			m_TextMeshPro.font = Resources.Load("Fonts & Materials/LiberationSans SDF", typeof(TMP_FontAsset)) as TMP_FontAsset;
			m_TextMeshPro.fontSharedMaterial = Resources.Load("Fonts & Materials/LiberationSans SDF - Overlay", typeof(Material)) as Material;
			m_TextMeshPro.fontSize = 30f;
			m_TextMeshPro.isOverlay = true;
			this.m_frameCounter_transform = gameObject.GetComponent<TextContainer>();
			// This must run after the camera and text container are stored, since positioning uses
			// both.
			Set_FrameCounter_Position(AnchorPosition);
			m_TextMeshPro.text = k_textContainer;
		}

		/// <summary>
		/// The &lt;#ffff00&gt; tags colour the key bindings yellow, and each &lt;/color&gt; ends
		/// that colour.
		/// </summary>
		private const string k_textContainer = "Camera Control - <#ffff00>Shift + RMB\n</color>Zoom - <#ffff00>Mouse wheel.";
		private TextMeshPro m_TextMeshPro;
		private TextContainer m_frameCounter_transform;
		private Transform frameCounter_transform;
		private Camera m_camera;

		private void Set_FrameCounter_Position(FpsCounterAnchorPositions anchor_position)
		{
			// Each case sets the container anchor and the viewport point to the same corner. For
			// BottomRight, (1, 0, 100) is the screen's bottom-right corner, 100 units in front of
			// the camera.
			switch (anchor_position)
			{
				case FpsCounterAnchorPositions.TopLeft:
					this.m_frameCounter_transform.anchorPosition = TextContainerAnchors.TopLeft;
					this.frameCounter_transform.position =
					this.m_camera.ViewportToWorldPoint(new Vector3(0, 1f, 100f));
					break;
				case FpsCounterAnchorPositions.BottomLeft:
					m_frameCounter_transform.anchorPosition = TextContainerAnchors.BottomLeft;
					this.frameCounter_transform.position =
					this.m_camera.ViewportToWorldPoint(new Vector3(0, 0f, 100f));
					break;
				case FpsCounterAnchorPositions.TopRight:
					this.m_frameCounter_transform.anchorPosition = TextContainerAnchors.TopRight;
					this.frameCounter_transform.position =
					this.m_camera.ViewportToWorldPoint(new Vector3(1, 1f, 100f));
					break;
				case FpsCounterAnchorPositions.BottomRight:
					this.m_frameCounter_transform.anchorPosition = TextContainerAnchors.BottomRight;
					this.frameCounter_transform.position =
					this.m_camera.ViewportToWorldPoint(new Vector3(1, 0f, 100f));
					break;
			}
		}
	}
}
