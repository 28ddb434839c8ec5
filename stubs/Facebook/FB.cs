// Stand-in for the Facebook Unity SDK: only the loader base classes the game's Facebook loaders derive from.
using UnityEngine;

public sealed class FB
{
    public abstract class CompiledFacebookLoader : MonoBehaviour
    {
    }

    public abstract class RemoteFacebookLoader : MonoBehaviour
    {
    }
}
