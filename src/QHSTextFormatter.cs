/*
 * Rewrites a UI Text's contents through a format string, every frame or only on the first Update.
 * In decimal-shift mode the text is parsed as a number and multiplied by ten to the shift before
 * formatting; otherwise the raw text is inserted. Empty text, or text equal to the last written
 * result, is skipped so output is not formatted twice.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// QHS text formatter.
/// </summary>
public class QHSTextFormatter : MonoBehaviour
{

    [SerializeField]
    private Text m_textField;
    [SerializeField]
    private bool m_isActiveFormatting;
    [SerializeField]
    private bool m_isUseDecimalShift;
    [SerializeField]
    private int m_decimalShift;
    [SerializeField]
    private string m_stringFormat = "{0}";

    /// <summary>
    /// Stays 1 only until the one-off formatting runs, so non-active formatting happens once.
    /// </summary>
    private int m_counter = 1;

    /// <summary>
    /// The text last written by the formatting.
    /// </summary>
    private string m_lastFormattedText;

    /// <summary>
    /// Update this instance.
    /// </summary>
    private void Update()
    {
        if (m_isActiveFormatting)
        {
            formatMyText();
        }
        else if (m_counter == 1)
        {
            formatMyText();
            m_counter++;
        }
    }

    /// <summary>
    /// Formats my text.
    /// </summary>
    private void formatMyText()
    {
        try
        {
            if (m_isUseDecimalShift)
            {
                if (m_textField != null && m_textField.text != String.Empty && m_textField.text != m_lastFormattedText)
                {
                    double parsedValue = -1D;
                    // On a failed parse TryParse sets parsedValue to 0.
                    Double.TryParse(m_textField.text, out parsedValue);

                    // Example: text "1.5" with shift 2 formats 150.
                    m_textField.text = String.Format(m_stringFormat, parsedValue * Math.Pow(10, m_decimalShift));
                    m_lastFormattedText = m_textField.text;
                }
            }
            else if (m_textField != null && m_textField.text != String.Empty && m_textField.text != m_lastFormattedText)
            {
                m_textField.text = String.Format(m_stringFormat, m_textField.text);
                m_lastFormattedText = m_textField.text;
            }
        }
        catch (Exception e)
        {
            // Reached when the format string is invalid, for example; the field is reset to "0".
            m_textField.text = "0";
            Debug.LogError(e.Message);
        }
    }
}
