/*
 * Only holds a Text for an item description and has no behaviour of its own.
 */
using UnityEngine;
using UnityEngine.UI;

public class SellItem : MonoBehaviour
{
    public Text description;
}
