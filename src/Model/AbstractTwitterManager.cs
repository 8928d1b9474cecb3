/*
 * Base class for Twitter sharing: subclasses implement Share and set the consumer credentials,
 * while callers may assign ScreenShot.
 */
namespace Model {
public abstract class AbstractTwitterManager {
    public string ConsumerKey {
        get;
        protected set;
    }
    public string ConsumerSecret {
        get;
        protected set;
    }
    public ScreenShotManager ScreenShot {
        get;
        set;
    }

    public abstract void Share();
}
}
