using UnityEngine;
using UnityEngine.UI;

public class FailPanal : MonoBehaviour
{
    // Start is called before the first frame update
    public Text levelnum;
    void Start()
    {
        
    }
    private void OnEnable()
    {
        // Mutes audio but leaves Time.timeScale untouched, unlike the complete panel.
        AudioListener.volume = 0;
        levelnum.text = GameMenuManager.levelNum.ToString();

       
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
