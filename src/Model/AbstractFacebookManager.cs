/*
 * Base class for Facebook sharing. Subclasses implement Share and record permission flags through
 * protected setters, while callers may assign ScreenShot. CompletionHandler logs the outcome of a
 * post.
 */
using UnityEngine;

namespace Model {
public abstract class AbstractFacebookManager {
    public bool CanUserUseFacebookComposer {
        get;
        protected set;
    }
    public bool HasPublishPermission {
        get;
        protected set;
    }
    public bool HasPublishActions {
        get;
        protected set;
    }
    public string AppKey {
        get;
        protected set;
    }
    public string AppPassword {
        get;
        protected set;
    }
    public ScreenShotManager ScreenShot {
        get;
        set;
    }

    public abstract void Share();

    /// <summary>
    /// Takes an (error, result) pair. A non-null error is logged as an error and the result is
    /// ignored; otherwise the result object is dumped through Prime31's logger.
    /// </summary>
    public void CompletionHandler(string error, object result) {
        Debug.Log("Facebook POSTING completed");

        if (error != null) {
            Debug.LogError(error);
        } else {
            Prime31.Utils.logObject(result);
        }
    }
}
}
