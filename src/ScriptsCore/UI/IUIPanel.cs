/*
 * Declares a UI panel on one of five layers that can show and hide, optionally with a breadcrumb
 * panel and a completion callback, and that accepts a sorting order.
 */
using System;

namespace Assets.ScriptsCore.UI {

    public interface IUIPanel {
        UILayer IUIPanelLayer { get; }

        void Show();

        void Show(IUIPanel breadcrumb, Action onComplete);

        void Hide();

        void Hide(Action onComplete);

        void SetSortingOrder(int sortingOrder);
    }

    public enum UILayer {
        Hud,
        Panel,
        Popup,
        Loading,
        Error
    }
}
