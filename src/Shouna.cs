/*
 * Hides its own GameObject when the close, mask or any menu button is clicked, and can spawn the
 * InfoContact prefab from Resources.
 */
using UnityEngine;
using UnityEngine.UI;

public class Shouna : MonoBehaviour
{

    [SerializeField]
    Button closeBtn;

    [SerializeField]
    Button maskBtn;

    [SerializeField]
    Button[] menuBtns;
    // Start is called before the first frame update
    void Start()
    {
        closeBtn.onClick.AddListener(Hide);
        maskBtn.onClick.AddListener(Hide);
        for (int i = 0; i < menuBtns.Length; i++)
        {
            menuBtns[i].onClick.AddListener(Hide);
        }
    }

    void Hide()
    {
        // Start runs only once, so reactivating the panel reuses the existing listeners instead of
        // adding duplicates.
        gameObject.SetActive(false);
    }

    public void AddInfo()
    {
        // Resources -> InfoContactプレハブを取得（データ）
        Instantiate(Resources.Load("InfoContact"));
    }
}
