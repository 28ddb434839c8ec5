/*
 * Per-platform loader classes that add nothing to their compiled or remote base loader; global::
 * reaches the top-level FB namespace rather than this one.
 */
namespace Facebook
{
	public class AndroidFacebookLoader : global::FB.CompiledFacebookLoader
	{
	}

	public class CanvasFacebookLoader : global::FB.RemoteFacebookLoader
	{
	}

	public class EditorFacebookLoader : global::FB.CompiledFacebookLoader
	{
	}

	public class IOSFacebookLoader : global::FB.CompiledFacebookLoader
	{
	}
}
