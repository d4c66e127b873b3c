using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WhiteArrowAnimation : MonoBehaviour
{
    public GameObject[] arrowSprite;

    private int i;
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(PlayAnimation());
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    IEnumerator PlayAnimation()
    {
        if (i > 4)
        {
            i = 0;
            arrowSprite[i].SetActive(true);
        }

        yield return new WaitForSeconds(0.175f);

        arrowSprite[i].SetActive(false);

        if(i< 4)
        {
            arrowSprite[i + 1].SetActive(true);
        }

        i++;

        StartCoroutine(PlayAnimation());

    }
}
