/*
 * Two input validators for TextMeshPro fields, both accepting digits only. The digit validator
 * appends each digit to the text. The phone validator builds a (###) ###-#### layout, adding
 * brackets, a space and a dash around the digits and moving the caret past what it wrote.
 */
using System;
using UnityEngine;

namespace TMPro
{
    [Serializable]
    public class TMP_DigitValidator : TMP_InputValidator
    {
        // Custom text input validation function
        public override char Validate(ref string text, ref int pos, char ch)
        {
            // Appends to the end of the text rather than at pos, then advances pos by one; other
            // characters return (char)0 and leave both unchanged.
            if (ch >= '0' && ch <= '9')
            {
                text += ch;
                pos += 1;
                return ch;
            }

            return (char)0;
        }
    }








    [Serializable]
    public class TMP_PhoneNumberValidator : TMP_InputValidator
    {

        // Custom text input validation function
        public override char Validate(ref string text, ref int pos, char ch)
        {
            Debug.Log("Trying to validate...");

            if (ch < '0' || ch > '9') return (char)0;

            int length = text.Length;

            // Only the pass where i equals the current length appends; earlier passes just set
            // pos, so the last pass decides the caret. Example: "(555" has length 4, so case 4
            // writes ") 5" giving "(555) 5" with pos 7. From an empty text, digits build "(5",
            // "(55", "(555) " and so on up to "(555) 555-5555".
            for (int i = 0; i < length + 1; i++)
            {
                switch (i)
                {
                    case 0:

                        if (i == length)
                            text = "(" + ch;

                        pos = 2;
                        break;
                    case 1:

                        if (i == length) text += ch;

                        pos = 2;
                        break;
                    case 2:

                        if (i == length) text += ch;

                        pos = 3;
                        break;
                    case 3:

                        if (i == length)
                            text += ch + ") ";

                        pos = 6;
                        break;
                    // Cases 4, 5 and 9 fill in a separator the text is missing before adding the
                    // digit.
                    case 4:

                        if (i == length) text += ") " + ch;

                        pos = 7;
                        break;
                    case 5:

                        if (i == length) text += " " + ch;
                        pos = 7;
                        break;
                    case 6:

                        if (i == length) text += ch;
                        pos = 7;
                        break;
                    case 7:

                        if (i == length) text += ch;
                        pos = 8;
                        break;
                    case 8:

                        if (i == length) text += ch + "-";

                        pos = 10;
                        break;
                    case 9:

                        if (i == length) text += "-" + ch;
                        pos = 11;
                        break;
                    case 10:

                        if (i == length) text += ch;
                        pos = 11;
                        break;
                    case 11:

                        if (i == length) text += ch;
                        pos = 12;
                        break;
                    case 12:

                        if (i == length) text += ch;
                        pos = 13;
                        break;
                    case 13:

                        if (i == length) text += ch;
                        pos = 14;
                        break;
                }
            }

            return ch;
        }
    }
}
