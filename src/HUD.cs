using UnityEngine;
using UnityEngine.UI;

public class HUD : MonoBehaviour
{
    [SerializeField] private Text clock;
    [SerializeField] private Text people;

    // Start is called before the first frame update
    private void Start()
    {
    }

    // Update is called once per frame
    private void Update()
    {
        clock.text = FindObjectOfType<Game>().Minutes + ":" + Mathf.Floor(FindObjectOfType<Game>().Seconds);
        people.text = (FindObjectOfType<Player>().Strength - 1).ToString();
    }
}
