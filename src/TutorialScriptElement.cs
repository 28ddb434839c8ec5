using System.Text;

/// <summary>
/// Base for tutorial script steps, which check their parameters and log debug text.
/// </summary>
public abstract class TutorialScriptElement
{
	public abstract bool ValidateParameters();
	
	public abstract bool Validate();
	
	public abstract void LogDebug(StringBuilder sb);
}
