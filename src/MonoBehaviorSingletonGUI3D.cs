using UnityEngine;

/**
	Base Class to derive from when implementing a singleton.
*/

public class MonoBehaviorSingletonGUI3D<T> : MonoBehaviour, IGUI3DInit where T : MonoBehaviorSingletonGUI3D<T>
{
    /// <summary>
    /// Statics in a generic class exist once per closed type T, so each derived singleton keeps its
    /// own flags and instance.
    /// </summary>
    static bool destroyed = false;
    static bool initializedAtLeastOnce = false;
    static bool needInitialization = false;
    static bool awakeCalled = false;

    static private MonoBehaviorSingletonGUI3D<T> instance = null;

    /**
            Awake Method. Required to do all this magic.
    */
    public void Awake ()
	{
        instance = this;
        awakeCalled = true;
        needInitialization = true;
    }

    public static T Instance
    {
        get { return (T)instance; }
    }

    /**
        This is called after an initialization attempt to the object.
        It initializes the object while an initialization is pending.
    */
    public void GUI3DInit()
    {
        // Initialize runs only while an initialization is pending. Otherwise the call does
        // nothing.
        if( needInitialization )
        {
                Initialize();
        }
     }

    public void GUI3DDestroy()
    {
                // Setting the pending flag makes a later GUI3DInit run Initialize again.
                needInitialization = true;
    }

    /**
            Raises the destroy event and makes "instance" equal to 'null'.
    */
    public void OnDestroy ()
	{
        Destroy();
        destroyed = true;
        if (instance == this)
        {
            instance = null;
        }
    }



    /**
            Initialize this instance of the object. This needs to be implemented as
            Awake is called after the constructor up the chain, but before
            Awake in derived classes.
    */
    protected virtual void Initialize ()
	{
    }

    protected virtual void Destroy ()
	{
    }

    protected static bool setToNullAfterDestroy = false;
}
