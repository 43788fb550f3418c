/*
 * Plain string holder for one cart row's name, prices, count and product ID.
 */
using UnityEngine;

public class meishilan_duixiang : MonoBehaviour
{
    public string sp_name;
    public string single_price;
    public string totle_price;
    public string count;
    public string spId;

    public meishilan_duixiang()
    {
    }
}
