using UnityEngine;

public class ComixShower : MonoBehaviour
{
    public static ComixShower Instance; // Синглтон
    public GameObject comix; // Окно, в котором отображается текст квеста

    private void Awake()
    {
        // Whichever ComixShower woke most recently becomes the instance, replacing any earlier
        // one.
        Instance = this;
    }

    void Start()
    {
        ShowComix();
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void ShowComix()
    {
        comix.SetActive(true);
    }
}
