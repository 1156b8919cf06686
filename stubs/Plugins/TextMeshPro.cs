// Stand-in for TextMesh Pro: text components that hold their text and settings, like UnityEngine.UI.Text.
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace TMPro
{
	public enum TextAlignmentOptions { TopLeft = 257, Top = 258, TopRight = 260, Left = 513, Center = 514, Right = 516, MidlineLeft = 4097, Midline = 4098, MidlineRight = 4100, BottomLeft = 1025, Bottom = 1026, BottomRight = 1028, Justified = 520 }
	[Flags] public enum FontStyles { Normal = 0, Bold = 1, Italic = 2, Underline = 4, LowerCase = 8, UpperCase = 16, SmallCaps = 32, Strikethrough = 64 }
	public enum TextOverflowModes { Overflow, Ellipsis, Masking, Truncate, ScrollRect, Page, Linked }
	[Flags] public enum TMP_VertexDataUpdateFlags { None = 0, Vertices = 1, Uv0 = 2, Uv2 = 4, Uv4 = 8, Colors32 = 16, All = 255 }
	public class TMP_FontAsset : ScriptableObject { }
	public class TMP_SpriteAsset : ScriptableObject { }
	public struct TMP_CharacterInfo { public char character; public bool isVisible; public int materialReferenceIndex; public int vertexIndex; }
	public struct TMP_MeshInfo { public Vector3[] vertices; public Color32[] colors32; }
	public class TMP_TextInfo
	{
		public int characterCount;
		public TMP_CharacterInfo[] characterInfo = new TMP_CharacterInfo[0];
		public TMP_MeshInfo[] meshInfo = new TMP_MeshInfo[0];
	}

	public abstract class TMP_Text : MaskableGraphic
	{
		string value = "";
		public virtual string text { get { return value; } set { this.value = value ?? ""; } }
		public void SetText(string sourceText) { text = sourceText; }
		public void SetText(string format, float arg0) { text = string.Format(format.Replace("{0}", "{0:0.##}"), arg0); }
		public float fontSize { get; set; } = 36f;
		public float fontSizeMax { get; set; }
		public bool autoSizeTextContainer { get; set; }
		public bool enableWordWrapping { get; set; } = true;
		public FontStyles fontStyle { get; set; }
		public TextAlignmentOptions alignment { get; set; }
		public TMP_FontAsset font { get; set; }
		public Material fontSharedMaterial { get; set; }
		public Color32 faceColor { get; set; }
		public float lineSpacing { get; set; }
		/// <summary>
		/// Width is half the font size per character (10 characters at 36 give 180), unlike
		/// TextMesh Pro, which measures the laid-out glyphs.
		/// </summary>
		public float preferredWidth { get { return text.Length * fontSize * 0.5f; } }
		public float preferredHeight { get { return fontSize; } }
		public TMP_TextInfo textInfo { get; } = new TMP_TextInfo();
		/// <summary>
		/// Empty here, so textInfo stays empty with characterCount 0, unlike TextMesh Pro, where
		/// this rebuilds the mesh and fills textInfo.
		/// </summary>
		public void ForceMeshUpdate() { }
		public void ForceMeshUpdate(bool ignoreActiveState) { }
		public void UpdateVertexData(TMP_VertexDataUpdateFlags flags) { }
		public void UpdateVertexData() { }
		public Vector2 GetPreferredValues(string s) { return new Vector2(s.Length * fontSize * 0.5f, fontSize); }
	}

	public class TextMeshProUGUI : TMP_Text { }
	public class TextMeshPro : TMP_Text { public int sortingOrder { get; set; } }

	public class TMP_InputField : InputFieldBase { }
}
