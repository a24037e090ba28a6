/*
 * Draws a non-negative integer as a row of digit quads. SetNumber splits the absolute value into
 * decimal digits and picks a texture set from Root by GROUP. It then assigns textures to every
 * second slot of Numbers, starting from a slot chosen by ALIGN. All slots are hidden first, so
 * unused ones stay blank, and each texture's pixel size becomes its quad's scale.
 */
using UnityEngine;
using System.Collections.Generic;

public class ObjectNumber : MonoBehaviour
{
    public enum ALIGN { LEFT=0, CENTER, RIGHT };
    public enum GROUP { SMALL = 0, MIDDLE, BIG, B2, G, Y1, Y2, W };
    /// <summary>
    /// Walked in steps of two from the start slot, so digits land on every other entry; null
    /// entries are skipped only while hiding.
    /// </summary>
    public Transform[] Numbers;

    void OnEnable()
    {
        foreach (var number in Numbers)
        {
            if (number == null)
                continue;

            number.renderer.enabled = false;
        }
    }

    void Update()
    {

    }

    public void SetNumber(int number, ALIGN align, GROUP sz, bool show_meter = false)
    {
        number = Mathf.Abs(number);

        foreach (var obj in Numbers)
        {
            if (obj == null)
                continue;

            obj.renderer.enabled = false;
        }

        var digits = new List<int>();
        // Scans seven decimal places, from millions down. Leading zeros are dropped and anything
        // above the millions digit is lost; for example, 12345678 yields 2,3,4,5,6,7,8.
        int div = 1000000;
        bool foundNonZero = false;
        while (div > 0)
        {
            int digit = (number / div) % 10;
            if (digit > 0)
                foundNonZero = true;

            if (foundNonZero)
                digits.Add(digit);

            div /= 10;
        }
        // Zero produces no digits in the scan, so a single 0 is added. Index 10, appended for
        // show_meter, selects the container's eleventh texture.
        if (digits.Count == 0)
            digits.Add(0);
        if( show_meter )
            digits.Add(10);

        NumberContainer numbers = null;
        switch (sz)
        {
            case GROUP.SMALL:
                numbers = Root.NumberS;
                break;
            case GROUP.MIDDLE:
                numbers = Root.NumberM;
                break;
            case GROUP.BIG:
                numbers = Root.NumberB;
                break;
            case GROUP.B2:
                numbers = Root.Number_B2;
                break;
            case GROUP.G:
                numbers = Root.Number_G;
                break;
            case GROUP.Y1:
                numbers = Root.Number_Y1;
                break;
            case GROUP.Y2:
                numbers = Root.Number_Y2;
                break;
            case GROUP.W:
                numbers = Root.Number_W;
                break;
        }

        if (align == ALIGN.LEFT)
        {
            int di = 0;
            int ni = 0;
            foreach (var index in digits)
            {
                if (di < digits.Count && ni < Numbers.Length)
                {
                    var image = numbers[index];
                    Numbers[ni].renderer.enabled = true;
                    // The slot is shown even when the container returns no texture; only the
                    // resize is skipped.
                    Numbers[ni].renderer.material.mainTexture = image;
                    if (image != null)
                    {
                        var scale = Numbers[ni].localScale;
                        scale.x = image.width;
                        scale.y = image.height;
                        Numbers[ni].localScale = scale;
                    }
                }
                di++;
                ni += 2;
            }
        }
        else if( align == ALIGN.CENTER )
        {
            int di = 0;
            // Start slot example: 9 slots and 3 digits give 8/2 - 3 + 1 = 2, drawing at 2, 4 and
            // 6. Slots outside the array are skipped.
            int ni = (Numbers.Length-1) / 2  - digits.Count + 1;
            foreach (var index in digits)
            {
                if (di < digits.Count && ni < Numbers.Length && ni>=0)
                {
                    var image = numbers[index];
                    Numbers[ni].renderer.enabled = true;
                    Numbers[ni].renderer.material.mainTexture = image;
                    if (image != null)
                    {
                        var scale = Numbers[ni].localScale;
                        scale.x = image.width;
                        scale.y = image.height;
                        Numbers[ni].localScale = scale;
                    }
                }
                di++;
                ni += 2;
            }
        }
        else // align == ALIGN.RIGHT
        {
            int di = 0;
            // The last digit lands on slot Length - 2. For example, 9 slots and 3 digits start at
            // 3 and draw at 3, 5 and 7. Too many digits give a negative start, and the leading
            // digits are skipped.
            int ni = Numbers.Length - 2 * digits.Count;
            foreach (var index in digits)
            {
                if (di < digits.Count && ni >= 0 && ni < Numbers.Length)
                {
                    var image = numbers[index];
                    Numbers[ni].renderer.enabled = true;
                    Numbers[ni].renderer.material.mainTexture = image;
                    if (image != null)
                    {
                        var scale = Numbers[ni].localScale;
                        scale.x = image.width;
                        scale.y = image.height;
                        Numbers[ni].localScale = scale;
                    }
                }
                di++;
                ni += 2;
            }
        }
    }
}
