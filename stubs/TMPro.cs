// Stand-in for TextMesh Pro (TMPro): TMP_Text and its two components, TMP_FontAsset, ShaderUtilities and
// TextAlignmentOptions - without the enums and structs src/TMPro holds itself. A plain state holder:
// nothing is laid out or drawn.
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
	public enum TextAlignmentOptions
	{
		TopLeft = 257, Top = 258, TopRight = 260,
		Left = 513, Center = 514, Right = 516,
		BottomLeft = 1025, Bottom = 1026, BottomRight = 1028,
	}

	public class TMP_FontAsset : ScriptableObject
	{
	}

	public static class ShaderUtilities
	{
		public static int ID_FaceDilate = 1;
	}

	public abstract class TMP_Text : MaskableGraphic
	{
		[SerializeField] protected string m_text = "";
		Material m_fontMaterial;

		public virtual string text
		{
			get { return m_text; }
			set { m_text = value; }
		}

		public void SetText(string text)
		{
			m_text = text;
		}

		public TMP_FontAsset font { get; set; }

		/// <summary>The material instance of this text (made on first use).</summary>
		public virtual Material fontMaterial
		{
			get
			{
				if (m_fontMaterial == null)
					m_fontMaterial = new Material(Shader.Find("TextMeshPro/Distance Field"));
				return m_fontMaterial;
			}
			set { m_fontMaterial = value; }
		}

		public float fontSize { get; set; } = 36f;
		public float outlineWidth { get; set; }
		public float characterSpacing { get; set; }
		public float lineSpacing { get; set; }
		public Color32 faceColor { get; set; } = new Color32(255, 255, 255, 255);
		public Color32 outlineColor { get; set; } = new Color32(0, 0, 0, 255);
		public TextAlignmentOptions alignment { get; set; } = TextAlignmentOptions.TopLeft;
	}

	public class TextMeshProUGUI : TMP_Text
	{
	}

	public class TextMeshPro : TMP_Text
	{
	}
}
