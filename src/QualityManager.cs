using UnityEngine;


public class QualityManager : MonoBehaviorSingleton<QualityManager>
{
    public bool useInEditorQuality;

    public Quality inEditorQuality;

    private static Quality quality = Quality.UNINITIALIZED;

    private static bool qualityInitialized;
    private static bool[] features;

    private enum Feature
    {
        SIZE
    }

    private static void InitFeatures()
    {
        features = new bool[(int)Feature.SIZE];
    }

    private static void InitLowQuality()
    {
        features.SetAll(false);
    }

    private static void InitStandardQuality()
    {
        features.SetAll(false);
    }

    private static void InitHighQuality()
    {
        features.SetAll(true);

        
    }

    private static void InitUltraQuality()
    {
        features.SetAll(true);
    }

    public static void ReloadQuality()
    {
        qualityInitialized = false;
    }

    public static Quality CurrentQuality
    {
        get
        {
            if (!qualityInitialized)
            {
                InitQuality();
            }
            return quality;
        }
    }

    private static void InitQuality()
    {
		
#if UNITY_EDITOR

		if(Instance != null && Instance.useInEditorQuality)
		{
			quality = QualityManager.Instance.inEditorQuality;
			qualityInitialized = true;			
			Debug.Log("quality is : " + quality);
			return;
		}
#endif

		if(QualityEntry.instance == null)
		{						
			quality = Quality.STANDARD;
			qualityInitialized = true;
			Debug.Log("quality is : " + quality);
			return;
		}
		
		quality = QualityEntry.instance.value;
		qualityInitialized = true;
		Debug.Log("quality is : " + quality);
		
    }

    

    protected override void Initialize()
    {
        InitQuality();
        Shader.globalMaximumLOD = (int)quality * 100;
    }
}
