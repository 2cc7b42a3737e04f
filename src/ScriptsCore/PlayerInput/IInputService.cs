/*
 * Declares an input service that exposes settable delegate properties for touch gestures. Five of
 * them receive an ITouchEvent describing the touch, while the swipe delegate receives only a float
 * scroll amount.
 */
namespace Assets.ScriptsCore.PlayerInput {

    public delegate void OnDoubleTouch(ITouchEvent touchEvent);

    public delegate void OnSingleTouch(ITouchEvent touchEvent);

    public delegate void OnTouchAndHold(ITouchEvent touchEvent);

    public delegate void OnTouchEnded(ITouchEvent touchEvent);

    public delegate void OnTouchMoved(ITouchEvent touchEvent);

    public delegate void OnTouchSwipe(float scrollAmount);

    public interface IInputService {
        OnSingleTouch OnSingleTouch { get; set; }

        OnDoubleTouch OnDoubleTouch { get; set; }

        OnTouchAndHold OnTouchAndHold { get; set; }

        OnTouchEnded OnTouchEnded { get; set; }

        OnTouchMoved OnTouchMoved { get; set; }

        /// <summary>
        /// Because these are settable properties, a caller can replace the whole delegate rather
        /// than only add handlers.
        /// </summary>
        OnTouchSwipe OnTouchSwipe { get; set; }
    }
}
