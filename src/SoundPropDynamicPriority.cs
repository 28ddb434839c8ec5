/// <summary>
/// Dynamic sound priority; MED is 0 and so is the default, with LOW at -1 and HIGH at 1.
/// </summary>
public enum SoundPropDynamicPriority
{
	LOW = -1,
	MED = 0,
	HIGH = 1
}
