/// <summary>
/// Kongregate environment to run against: Prod, Dev or QA.
/// </summary>
public enum KongregateEnvironment
{
    Prod,
    Dev,
    QA
}
