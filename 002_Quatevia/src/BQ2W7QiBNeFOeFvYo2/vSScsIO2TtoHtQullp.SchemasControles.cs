/*
 * Writes fixed sequences of values to a file through a StreamWriter, and validates entries of the
 * shared array xTDZUBkciD against the count in nMDZbMLuqs. Both writer methods open a writer on a
 * path built by fv, pass it with each b.m result to alydnJOX0, then pass it to LntUdZ5yu. Both
 * checks return 0 when inspected entries pass, 1 when one fails to parse or is out of range, and
 * -1 when nMDZbMLuqs is smaller than a position they need.
 */
namespace BQ2W7QiBNeFOeFvYo2 {
    internal partial class vSScsIO2TtoHtQullp {
        /// <summary>
        /// Each alydnJOX0 call receives the writer and one value in a fixed sequence, so reordering
        /// the calls reorders what the writer is given.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void WriteDetailedSchema() {
            // Starts as null so the finally block can tell whether construction succeeded; if the
            // constructor throws, LntUdZ5yu is never called.
            System.IO.StreamWriter writer = null;
            try {
                // Passing false makes StreamWriter create or overwrite the file instead of
                // appending, so each run replaces earlier contents; the encoding comes from
                // P92FC2IZp.
                writer = new System.IO.StreamWriter((string)fv(wHHsJ4Ei1(hAtZdU2aph()), b.m("")), false, (System.Text.Encoding)P92FC2IZp());
                alydnJOX0(writer, b.m(""));
                alydnJOX0(writer, b.m(""));
                alydnJOX0(writer, b.m("RgBvAHIAbQBhAHQAPQBEAGUAbABpAG0AaQB0AGUAZAAoADsAKQA="));
                alydnJOX0(writer, b.m("TQBhAHgAUwBjAGEAbgBSAG8AdwBzAD0AMQAwAA=="));
                alydnJOX0(writer, b.m("QwBoAGEAcgBhAGMAdABlAHIAUwBlAHQAPQBBAE4AUwBJAA=="));
                alydnJOX0(writer, b.m("YwBvAGwAMQA9AEYASQBOAEUAUwBTACAAQwBoAGEAcgAgAFcAaQBkAHQAaAAgADkA"));
                alydnJOX0(writer, b.m(""));
                alydnJOX0(writer, b.m("YwBvAGwAMwA9AE4AVQBNAFIAUwBTACAAQwBoAGEAcgAgAFcAaQBkAHQAaAAgADIAMAA="));
                alydnJOX0(writer, b.m("YwBvAGwANAA9AE4AVQBNAEEARABNACAAQwBoAGEAcgAgAFcAaQBkAHQAaAAgADIAMAA="));
                alydnJOX0(writer, b.m("YwBvAGwANQA9AEQAQQBUAEUARQBOAFQAVQBNACAAQwBoAGEAcgAgAFcAaQBkAHQAaAAgADEAMAA="));
                alydnJOX0(writer, b.m("YwBvAGwANgA9AEQAQQBUAEUAUwBPAFIAVQBNACAAQwBoAGEAcgAgAFcAaQBkAHQAaAAgADEAMAA="));
                alydnJOX0(writer, b.m(""));
                alydnJOX0(writer, b.m("YwBvAGwAOAA9AEMASABHAFQATwBUAFMATwBJAE4AVABFAEMASAAgAEkAbgB0AGUAZwBlAHIA"));
                alydnJOX0(writer, b.m("YwBvAGwAOQA9AEMASABHAFQATwBUAFMATwBJAE4ARQBEAFIARQBMACAASQBuAHQAZQBnAGUAcgA="));
                alydnJOX0(writer, b.m("YwBvAGwAMQAwAD0ASQBOAEMAQQBQAFMATwBJAE4AUwBIAFkARwAgAEkAbgB0AGUAZwBlAHIA"));
                alydnJOX0(writer, b.m("YwBvAGwAMQAxAD0AQQBUAFQASQBOAFQARQBHAFAARQBBAFUAIABJAG4AdABlAGcAZQByAA=="));
                alydnJOX0(writer, b.m("YwBvAGwAMQAyAD0AQQBMAFQARQBMAEkATQBVAFIARgBFAEMAIABJAG4AdABlAGcAZQByAA=="));
                alydnJOX0(writer, b.m("YwBvAGwAMQAzAD0AQQBMAFQATQBPAEIAUABIAFkAIABJAG4AdABlAGcAZQByAA=="));
                alydnJOX0(writer, b.m("YwBvAGwAMQA0AD0ASQBOAEMAQQBQAFAAQQBSAFQATwBUAEEATABJAE0AIABJAG4AdABlAGcAZQByAA=="));
                alydnJOX0(writer, b.m("YwBvAGwAMQA1AD0ASQBTAE8ATABFAE0AUwBPAEMASQBBAEwAIABJAG4AdABlAGcAZQByAA=="));
                alydnJOX0(writer, b.m("YwBvAGwAMQA2AD0AIABBAEwAVABPAFAARQBSAFAARQBOAFMARQBFACAASQBuAHQAZQBnAGUAcgA="));
                alydnJOX0(writer, b.m("YwBvAGwAMQA3AD0AIABQAEUAUgBUAEUAUwBQAE8ASQBSACAASQBuAHQAZQBnAGUAcgA="));
                alydnJOX0(writer, b.m("YwBvAGwAMQA4AD0AIABBAE4AWABJAEUAVABFAFAARQBVAFIAIABJAG4AdABlAGcAZQByAA=="));
                alydnJOX0(writer, b.m("YwBvAGwAMQA5AD0AIABNAEEATgBRAFUARQBDAE8ATgBOAEEASQBTAFMAIABJAG4AdABlAGcAZQByAA=="));
                alydnJOX0(writer, b.m("YwBvAGwAMgAwAD0AIABDAE8ATQBQAEwASQBDAFAATwBTAFQATwBQACAASQBuAHQAZQBnAGUAcgA="));
                alydnJOX0(writer, b.m("YwBvAGwAMgAxAD0AIABEAE8AVQBMAEUAVQBSACAASQBuAHQAZQBnAGUAcgA="));
                alydnJOX0(writer, b.m("YwBvAGwAMgAyAD0AIABFAFIAUgBfAE4AQgBDAEgAQQBNAFAAUwAgAEkAbgB0AGUAZwBlAHIA"));
                alydnJOX0(writer, b.m("YwBvAGwAMgAzAD0AIABFAFIAUgBfAEYATwBSAE0AQQBUAEQAQQBUAEUAUwAgAEkAbgB0AGUAZwBlAHIA"));
                alydnJOX0(writer, b.m("YwBvAGwAMgA0AD0AIABFAFIAUgBfAEQAQQBUAEUATgBUAFMAVQBQAEQAQQBUAEUAUwBPAFIAIABJAG4AdABlAGcAZQByAA=="));
                alydnJOX0(writer, b.m("YwBvAGwAMgA1AD0AIABOAEIASgBPAFUAUgBTAF8AVQBTACAASQBuAHQAZQBnAGUAcgA="));
                alydnJOX0(writer, b.m("YwBvAGwAMgA2AD0AIABFAFIAUgBfAFAAUgBFAFMATgBVAE0AQQBEAE0ATgBVAE0AUgBTAFMAIABJAG4AdABlAGcAZQByAA=="));
                alydnJOX0(writer, b.m("YwBvAGwAMgA3AD0AIABFAFIAUgBfAEMATwBEAEUAVQBOAEkAVABFAFMATwBJAE4AUwBBAEIAUwAgAEkAbgB0AGUAZwBlAHIA"));
                alydnJOX0(writer, b.m("YwBvAGwAMgA4AD0AIABFAFIAUgBfAEkATgBEAEkAQwBTAEkASQBQAFMAVgBBAEwARQBSAFIATwBOACAASQBuAHQAZQBnAGUAcgA="));
                alydnJOX0(writer, b.m("YwBvAGwAMgA5AD0AIABFAFIAUgBfAFYAQQBSAEMATwBNAFAATABWAEEATABFAFIAUgBPAE4AIABJAG4AdABlAGcAZQByAA=="));
                alydnJOX0(writer, b.m("YwBvAGwAMwAwAD0AIABOAFUATQBMAEkARwBOAEUAIABJAG4AdABlAGcAZQByAA=="));
                // LntUdZ5yu runs here on the normal path and again in the finally block, which
                // also covers a throw from any alydnJOX0 call.
                LntUdZ5yu(writer);
            } finally {
                if (writer != null) {
                    LntUdZ5yu(writer);
                }
            }
        }
        /// <summary>
        /// Requires positions 7 to 9 (array slots 6 to 8) to hold non-negative integers, checked in
        /// order so the first failure decides. With nMDZbMLuqs = 8 and slots 6 and 7 holding "3"
        /// and "0", index 9 exceeds the count and the result is -1; if slot 6 held "-2", the result
        /// would be 1 before the count was reached.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private int CheckCountFields() {
            // Overwritten on every pass; only the status code leaves the method.
            int value = 0;
            for (int index = 7; index <= 9; index++) {
                if (nMDZbMLuqs < index) {
                    return -1;
                }
                // Shifts the one-based position to a zero-based slot; int.TryParse rejects empty
                // text, letters and numbers outside the int range.
                if (!int.TryParse((string)((object[])xTDZUBkciD)[index - 1], out value)) {
                    return 1;
                }
                if (value < 0) {
                    return 1;
                }
            }
            return 0;
        }
        /// <summary>
        /// Accepts only 0, 1, 2 or 3 in the inspected entries from position 10 to mvBZkcsV6k. If
        /// mvBZkcsV6k is below 10 the loop never runs and the result is 0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private int CheckIndicatorFields() {
            int value = 0;
            for (int index = 10; index <= mvBZkcsV6k; index++) {
                if (nMDZbMLuqs < index) {
                    return -1;
                }
                // An entry is parsed only when iHhYkiUP2 returns true for it and an empty string;
                // otherwise it is skipped, though the count check above still applied to its
                // position.
                if (!iHhYkiUP2(((object[])xTDZUBkciD)[index - 1], "")) {
                    continue;
                }
                if (!int.TryParse((string)((object[])xTDZUBkciD)[index - 1], out value)) {
                    return 1;
                }
                // "2" passes, while "4" or "-1" parse but return 1 here.
                if (value != 0 && value != 1 && value != 2 && value != 3) {
                    return 1;
                }
            }
            return 0;
        }
        /// <summary>
        /// Follows the same open, write and release sequence as WriteDetailedSchema with a shorter
        /// list, and opens the writer on a path built by the same expression.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void WriteSummarySchema() {
            System.IO.StreamWriter writer = null;
            try {
                writer = new System.IO.StreamWriter((string)fv(wHHsJ4Ei1(hAtZdU2aph()), b.m("")), false, (System.Text.Encoding)P92FC2IZp());
                alydnJOX0(writer, b.m(""));
                alydnJOX0(writer, b.m(""));
                alydnJOX0(writer, b.m("RgBvAHIAbQBhAHQAPQBEAGUAbABpAG0AaQB0AGUAZAAoADsAKQA="));
                alydnJOX0(writer, b.m("TQBhAHgAUwBjAGEAbgBSAG8AdwBzAD0AMQAwAA=="));
                alydnJOX0(writer, b.m("QwBoAGEAcgBhAGMAdABlAHIAUwBlAHQAPQBBAE4AUwBJAA=="));
                alydnJOX0(writer, b.m("YwBvAGwAMQA9AE4AVQBNAEEARABNACAAQwBoAGEAcgAgAFcAaQBkAHQAaAAgADIAMAA="));
                alydnJOX0(writer, b.m("YwBvAGwAMgA9AE4AVQBNAFIAUwBTACAAQwBoAGEAcgAgAFcAaQBkAHQAaAAgADIAMAA="));
                alydnJOX0(writer, b.m("YwBvAGwAMwA9AE4AVQBNAFMARQBRAEUATgBRACAAQwBoAGEAcgAgAFcAaQBkAHQAaAAgADIAMAA="));
                alydnJOX0(writer, b.m("YwBvAGwANAA9ACAARQBSAFIAXwBOAEIAQwBIAEEATQBQAFMAIABJAG4AdABlAGcAZQByAA=="));
                alydnJOX0(writer, b.m("YwBvAGwANQA9ACAARQBSAFIAXwBQAFIARQBTAE4AVQBNAEEARABNAE4AVQBNAFIAUwBTACAASQBuAHQAZQBnAGUAcgA="));
                alydnJOX0(writer, b.m("YwBvAGwANgA9ACAATgBVAE0ATABJAEcATgBFACAASQBuAHQAZQBnAGUAcgA="));
                LntUdZ5yu(writer);
            } finally {
                // Ensures LntUdZ5yu also runs when a write throws partway through the list.
                if (writer != null) {
                    LntUdZ5yu(writer);
                }
            }
        }
    }
}
