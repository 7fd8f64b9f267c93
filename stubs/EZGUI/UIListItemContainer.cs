// Stand-in for the EZ GUI menu library (a bought asset no registry serves): a small working replacement, only the members the scripts call.
using UnityEngine;

public class UIListItemContainer : MonoBehaviour
{
}
