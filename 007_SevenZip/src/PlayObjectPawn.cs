using UnityEngine;

// используется в редакторе, чтобы сохранить параллакс на месте (например для фонов)
// при старте будет создавать заданный prefab на своем пловении и поворота
// т.е. playObjectPawn - макет будущего объекта
public class PlayObjectPawn : MonoBehaviour 
{
    [SerializeField] string keyName;
    int frmCnt;

    void Update()
    {
        if (frmCnt == 4)
        {
            PlayObject obj =
                PlayObjectStorage.GetInstance().CreatePlayObjectByName(keyName, transform.position, transform.rotation);

            obj.transform.parent = transform.parent;
            Destroy(gameObject);
        }
        frmCnt++;
    }
}
