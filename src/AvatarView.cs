using UnityEngine;

public class AvatarView : WorldEntityView
{
}
