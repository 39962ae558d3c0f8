// Stand-in for the selector asset (MalbersAnimations.Selector): the selected index and the call that selects an item.
using UnityEngine;

namespace MalbersAnimations.Selector
{
    public class SelectorManager : MonoBehaviour
    {
        public SelectorController Controller = new SelectorController();
    }

    public class SelectorController
    {
        public int IndexSelected { get; private set; }

        public void SelectNextItem(int index) { IndexSelected = index; }
    }
}
