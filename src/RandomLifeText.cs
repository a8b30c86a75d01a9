/*
 * Shows one randomly chosen lifeTxt entry by cloning it under TxtContainer, at the container's
 * position with unit scale.
 */
using UnityEngine;
using UnityEngine.UI;

public class RandomLifeText : MonoBehaviour
{

    public Text[] lifeTxt;
    public GameObject TxtContainer ;

    Text showText;
    // Use this for initialization
    void Start()
    {
        // Integer Random.Range excludes its upper bound, so the index stays valid.
        showText = lifeTxt[Random.Range(0, lifeTxt.Length)];
        Text txtObj = Instantiate(showText);
        txtObj.transform.parent = TxtContainer.transform;
        txtObj.transform.position = TxtContainer.transform.position;
        txtObj.transform.localScale = Vector3.one;
    }

    // Update is called once per frame
    void Update()
    {

    }
}
