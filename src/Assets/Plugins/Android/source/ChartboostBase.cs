/// <summary>
/// No-op base for the ad back ends: each method does nothing and both cache checks return false, so
/// a subclass overrides only what its platform supports.
/// </summary>
public class ChartboostBase
{
    public virtual void Init(string appId, string appSignature) { ; }
    public virtual void CacheInterstitial(string location) { ; }
    public virtual bool HasCachedInterstitial(string location) { return false; }
    public virtual void ShowInterstitial(string location) { ; }
    public virtual void CacheMoreApps() { ; }
    public virtual bool HasCachedMoreApps() { return false; }
    public virtual void ShowMoreApps() { ; }
}
