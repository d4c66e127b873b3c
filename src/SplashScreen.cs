using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SplashScreen : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(DisableSplashScreen());
    }

   IEnumerator DisableSplashScreen()
   {
        yield return new WaitForSeconds(2.0f);
        SceneManager.LoadScene("MainMenu");
   }
}
