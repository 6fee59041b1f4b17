using UnityEngine;
using UnityEngine.UI;

public class AreYouSure : MonoBehaviour
{

    // Start is called before the first frame update
    [SerializeField] public GameObject YesQuitPanl;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Android's back button reports as Escape; Update keeps running at timeScale 0.
        if (Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape))
        {
            YesQuitPanl.SetActive(true);
            Time.timeScale = 0;
        }
    }
    public void YesQuit()
    {
       Application.Quit();
    }
    public void NoQuit()
    {
        YesQuitPanl.SetActive(false);
        // Always resumes at 1, not any earlier scale.
        Time.timeScale = 1;
    }
}
