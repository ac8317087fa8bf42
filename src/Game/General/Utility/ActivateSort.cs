/*
 * Lines up a transform's children along one direction at a fixed spacing, after moving inactive
 * children to the end of the sibling order.
 */
using UnityEngine;

public class ActivateSort : MonoBehaviour
{
    [SerializeField] private float invalter;
    [SerializeField] private Vector3 direction;
    public Vector3 firstPos;
    public bool isFixPos = false;

    private bool isAwake;

    private void Awake()
    {
        // RefreshSort calls Awake directly, so this guard keeps the setup to a single run.
        if (isAwake)
            return;
        isAwake = true;
        if (invalter == 0 && transform.childCount > 1)
            invalter = Vector3.Distance(transform.GetChild(0).localPosition, transform.GetChild(1).localPosition);

        if (direction == Vector3.zero && transform.childCount > 1)
            direction = transform.GetChild(1).localPosition - transform.GetChild(0).localPosition;

        if(!isFixPos)
            firstPos = transform.GetChild(0).localPosition;

        direction.Normalize();

    }

    void Start()
    {
        Invoke("RefreshSort",0);
    }

    void OnEnable()
    {
        Invoke("RefreshSort", 0.05f);
    }

    public void RefreshSort()
    {
        Awake();
        int j = 0;
        // An inactive child is sent last, so the next child slides into index j; j advances only
        // past active children.
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform trans = transform.GetChild(j++);
            if (!trans.gameObject.activeSelf)
            {
                j--;
                trans.SetAsLastSibling();
            }
        }

        for (int i = 0; i < transform.childCount; i++)
        {
            Transform trans = transform.GetChild(i);
            // Example: firstPos (0,0,0), invalter 100 and direction (1,0,0) put child 2 at x 200.
            trans.localPosition = firstPos + (i * invalter) * direction;
        }
    }

}
