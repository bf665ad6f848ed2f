using UnityEngine;
using UnityEngine.UI;
public class sprite_switch : MonoBehaviour 
{
    public Sprite image_1;
    public Sprite image_2;
    Image image_com;

    SpriteRenderer spriteRenderer;

    // Use this for initialization
    void Start ()
    {
	    image_com = this.gameObject.GetComponent<Image>();
        // "yes" means muted and shows image_2. Each icon follows its own setting, as the swap that
        // its button calls does.
        Button button = GetComponent<Button>();
        for (int i = 0; button != null && i < button.onClick.GetPersistentEventCount(); i++)
        {
            if (button.onClick.GetPersistentMethodName(i) == "sprite_swap2")
            {
                sprite_swap2();
                return;
            }
        }
        sprite_swap();
    }

    /// <summary>
    /// sprite_swap follows Music and sprite_swap2 follows Sound; both need Start to have run first
    /// to fetch the Image.
    /// </summary>
    public void sprite_swap()
    {
        if (PlayerPrefs.GetString("Music") == "yes")
        {
            image_com.sprite = image_2;
        }
        else
        {
            image_com.sprite = image_1;
        }
    }
    public void sprite_swap2()
    {
        if (PlayerPrefs.GetString("Sound") == "yes")
        {
            image_com.sprite = image_2;
        }
        else
        {
            image_com.sprite = image_1;
        }
    }
}
