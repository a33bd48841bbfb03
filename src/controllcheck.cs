using UnityEngine;
/// <summary>
/// Shows only the on-screen control set saved as "controlset", at start and on each refresh.
/// </summary>
public class controllcheck : MonoBehaviour
{
    public bool refreshcontrolls;
    public GameObject[] controlsets;

    public void Start()
    {
        Showcontrolset();
    }

    public void Update()
    {
        if (refreshcontrolls)
            Showcontrolset();
    }

    private void Showcontrolset()
    {
        int selected = PlayerPrefs.GetInt("controlset");
        for (int i = 0; i < controlsets.Length; i++)
            controlsets[i].SetActive(i == selected);
        refreshcontrolls = false;
    }
}
