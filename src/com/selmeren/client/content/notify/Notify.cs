/*
 * Base for transient notifications. Subclasses build a view and then call SetupTimer, and public
 * calls drive the fade-in, timing, pausing and removal. The timer's expiry starts the fade-out,
 * and hideNotify tears everything down.
 */
using com.selmeren.client.content.notify;
using com.selmeren.client.data;
using com.selmeren.util;
using com.selmeren.util.support;

namespace com.selmeren.client.content.notify {
  public abstract class Notify : Presenter<view.INotifyView> {
    public enum Background {
      background_blue, background_green, background_orange
    }

    public enum State { add, visible, remove }

    protected Timer timer;
    protected bool suspended;
    protected State state;
    
    protected Notify() {
    }

    protected void SetupTimer(int showtime = 3000) {
      // The timer stops itself on expiry, so the fade-out starts only once. Every method that
      // touches the timer needs SetupTimer to have run first.
      timer = new Timer(showtime, () => {
        state = State.remove;
        timer.stop();
        view.StartFadeOutEffect();
      }, true);
    }
    
    public virtual void OnMouseClicked() {
      Env.GetAudioSystem().play(DefaultKeySet.SF_BUTTON_PRESSED, 1f, -1, 1, false, 3);
      hideNotify();
    }

    public void StartTimer() {
      timer.start();
    }

    public void StopTimer() {
      timer.stop();
    }

    public bool hasParent() {
      return view.hasParent();
    }

    public void addNotify() {
      state = State.add;
      view.StartFadeInEffect();
    }

    public void removeNotify() {
      timer.stop();
    }

    public void suspend() {
      suspended = true;
      // During a fade, suspend cancels the fade, pins full opacity and marks the notification
      // visible; a visible notification only pauses its timer. A later resume restarts a full
      // display period.
      switch (state) {
        case State.add: case State.remove:
          view.StopFadeOutEffect();
          view.Interrupt();
          view.SetAlphaStatic(1f);
          state = State.visible;
          break;
        case State.visible:
          timer.stop();
          break;
      }
    }

    public int getHeight() {
      return view.getHeight();
    }

    public int getWidth() {
      return view.getWidth();
    }

    public void setLocation(int x, int y) {
      view.setLocation(x, y);
    }

    public void resume() {
      suspended = false;
      if (state == State.visible) {
        timer.start();
      }
    }

    public void hideNotify() {
      // Order: halt the alpha animation, dispose the view, stop the timer, then ask Env to remove
      // this notification.
      view.StopAnimateAlpha();
      Dispose();
      removeNotify();
      Env.HideNotify(this);
    }

    public void Dispose() {
      view.Dispose();
    }
  }
}
