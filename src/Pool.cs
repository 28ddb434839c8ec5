public class Pool
{
}
