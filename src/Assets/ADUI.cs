using UnityEngine;

public class ADUI : MonoBehaviour
{
    int ShowTime;
    // Start is called before the first frame update
    void Start()
    {
        Invoke("CloseThis", 30f);
    }

    private void OnEnable()
    {
        ShowTime = 1800;
    }
    // Update is called once per frame
    void Update()
    {
        CloseThis();
    }
    void CloseThis()
    {
        MainLoad.ADData[1] = 1;
        gameObject.SetActive(false);
    }
}
