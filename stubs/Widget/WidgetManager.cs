// Stand-in for the eeGames Widget UI package's WidgetManager: finds the scene's widgets by WidgetName and shows them.
using System.Collections.Generic;
using UnityEngine;

namespace eeGames.Widget
{
    public class WidgetManager : MonoBehaviour
    {
        public static WidgetManager Instance;

        public List<Widget> widgets = new List<Widget>();

        void Awake()
        {
            Instance = this;
        }

        // The three flags (animation and stacking options) are not modelled.
        public void Push(WidgetName id, bool a = true, bool b = true, bool c = true)
        {
            Widget widget = GetWidget(id);
            if (widget != null)
                widget.Show();
        }

        public Widget GetWidget(WidgetName id)
        {
            foreach (Widget widget in widgets)
                if (widget != null && widget.Id == id)
                    return widget;
            return null;
        }
    }
}
