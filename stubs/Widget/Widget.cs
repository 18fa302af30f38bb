// Stand-in for the eeGames Widget UI package's Widget: a panel the WidgetManager shows and hides by its WidgetName.
using UnityEngine;
using UnityEngine.Events;

namespace eeGames.Widget
{
    public class Widget : MonoBehaviour
    {
        public WidgetName Id;
        public UnityEvent OnHide = new UnityEvent();

        public virtual void Show()
        {
            gameObject.SetActive(true);
        }

        public virtual void Hide()
        {
            gameObject.SetActive(false);
            if (OnHide != null)
                OnHide.Invoke();
        }
    }
}
