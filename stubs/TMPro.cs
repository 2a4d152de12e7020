// Stand-in for TextMeshPro's TMP_Dropdown: its options, the chosen value and the caption shown.
using System.Collections.Generic;
using UnityEngine;

namespace TMPro
{
    public class TMP_Dropdown : MonoBehaviour
    {
        public List<string> options = new List<string>();
        public int value;
        public string captionText;

        public void ClearOptions()
        {
            options.Clear();
        }

        public void AddOptions(List<string> options)
        {
            this.options.AddRange(options);
        }

        public void RefreshShownValue()
        {
            captionText = options[value];
        }
    }
}
