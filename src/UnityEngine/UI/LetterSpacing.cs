using System.Collections.Generic;

namespace UnityEngine.UI
{
	/*
	How to use:
	- Add "using UnityEngine.UI;" at the top of your script in question
	- Add the LetterSpacing script to the Text gameObject you want to run it on
	- For best results there should be a checkered look (alternating each character)
	to the end result if done correctly, but that's not critical
	
	Also: Only tested with Dynamic, auto-upgrading text
	*/

	[AddComponentMenu("UI/Effects/Letter Spacing", 14)]
	public class LetterSpacing : BaseVertexEffect 
	{
		[SerializeField] private float m_spacing;

		protected LetterSpacing() { }

		public float spacing
		{
			get 
			{ 
				return m_spacing; 
			}
			set 
			{
				if (m_spacing == value)
					return;
				m_spacing = value;
				if (graphic != null)
					graphic.SetVerticesDirty();
			}
		}

		public override void ModifyVertices(List<UIVertex> verts)
		{
			if (!IsActive())
			{
				return;
			}
			Text text = GetComponent<Text>();
			if (text == null)
			{
				Debug.LogWarning("LetterSpacing: Missing Text component");
				return;
			}
			
			string[] currentLines = text.text.Split(new char[]{'\n'});
			

			Vector3 position;
			// Offsets scale with font size, so a spacing of 10 on a 20-point font moves each
			// following character 2 units further right.
			float letterOffset = spacing * text.fontSize / 100f;
			// Left alignment shifts nothing, center pulls each line back by half its added width,
			// right by all of it.
			float alignmentFactor = 0;
			int characterCount = 0;

			switch (text.alignment)
			{
			case TextAnchor.LowerLeft:
			case TextAnchor.MiddleLeft:
			case TextAnchor.UpperLeft:
				alignmentFactor = 0;
				break;
			case TextAnchor.LowerCenter:
			case TextAnchor.MiddleCenter:
			case TextAnchor.UpperCenter:
				alignmentFactor = 0.5f;
				break;
			case TextAnchor.LowerRight:
			case TextAnchor.MiddleRight:
			case TextAnchor.UpperRight:
				alignmentFactor = 1f;
				break;
			}

			for (int lineIndex = 0; lineIndex < currentLines.Length; lineIndex++)
			{
				string currentLine = currentLines[lineIndex];
				// A line of 5 characters with a letter offset of 2 adds 8 units of width, so
				// centered text moves back 4 and right-aligned text moves back 8.
				float alignmentOffset = ((currentLine.Length - 1) * letterOffset) * alignmentFactor;
				for (int charIndex = 0; charIndex < currentLine.Length; charIndex++)
				{

					// Each character is assumed to own four consecutive vertices in the order they
					// appear in the text.
					int firstIndex = characterCount*4;
					int secondIndex = (characterCount*4) + 1;
					int thirdIndex = (characterCount*4) + 2;
					int fourthIndex = (characterCount*4) + 3;

					// Stop once the text has more characters than the mesh has quads, rather than
					// index past the end.
					if (fourthIndex > verts.Count-1)
					{
						return;
					}

					UIVertex vFirst = verts[firstIndex];
					UIVertex vSecond = verts[secondIndex];
					UIVertex vThird = verts[thirdIndex];
					UIVertex vFourth = verts[fourthIndex];

					position = Vector3.right * (letterOffset * charIndex - alignmentOffset);

					vFirst.position += position;
					vSecond.position += position;
					vThird.position += position;
					vFourth.position += position;

					verts[firstIndex] = vFirst;
					verts[secondIndex] = vSecond;
					verts[thirdIndex] = vThird;
					verts[fourthIndex] = vFourth;
					
					characterCount++;
				}
				// The newline is not part of the split lines but still takes a quad, so it is
				// skipped here to keep later lines aligned.
				characterCount++; //compensate the lost spot at the end of each line
			}
		}
	}
}
