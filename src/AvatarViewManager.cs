public class AvatarViewManager
{
}
