/*
 * Swaps the geometry and material drawn for each body part of a hero model. Each setter writes a
 * mesh to one SkinnedMeshRenderer's sharedMesh and a material to its material property. The
 * StoreItem overloads for outfit, beard and hood only unpack the item's meshModel and material and
 * forward them to the mesh overload. The class holds no state beyond the renderer references, and
 * its setters can be called in any order.
 */
using UnityEngine;
using UnityEngine.UI;

public class HeroAppearance : MonoBehaviour
{
    /// <summary>
    /// Renderers are set in the Inspector; each setter dereferences its field directly, so calling
    /// a setter whose renderer is unassigned throws a NullReferenceException.
    /// </summary>
    public SkinnedMeshRenderer outfit;
    public SkinnedMeshRenderer beard;
    public SkinnedMeshRenderer hood;
    public SkinnedMeshRenderer hands;
    public SkinnedMeshRenderer boots;
    public SkinnedMeshRenderer scarf;
    public SkinnedMeshRenderer dres;
    public SkinnedMeshRenderer cape;
    public SkinnedMeshRenderer bag;
    public SkinnedMeshRenderer gem;
    public SkinnedMeshRenderer weapon;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// The item must be non-null, since its meshModel and material are read without a check.
    /// </summary>
    public void SetOutfit(StoreItem item)
    {
        SetOutfit(item.meshModel,item.material);
    }
    public void SetOutfit(Mesh mesh,Material material)
    {
        this.outfit.sharedMesh = mesh;
        this.outfit.material = material;
    }
    public void SetBeard(StoreItem item)
    {
        SetBeard(item.meshModel, item.material);

    }
    public void SetBeard(Mesh mesh, Material material)
    {
        this.beard.sharedMesh = mesh;
        this.beard.material = material;

    }
    public void SetHood(StoreItem item)
    {
        SetHood(item.meshModel, item.material);
    }
    public void SetHood(Mesh mesh, Material material)
    {
        this.hood.sharedMesh = mesh;
        this.hood.material = material;
    }
    public void SetHands(Mesh mesh, Material material)
    {
        this.hands.sharedMesh = mesh;
        this.hands.material = material;
    }
    public void SetDres(Mesh mesh, Material material)
    {
        this.dres.sharedMesh = mesh;
        this.dres.material = material;
    }
    public void SetCape(Mesh mesh, Material material)
    {
        this.cape.sharedMesh = mesh;
        this.cape.material = material;
    }
    public void SetBag(Mesh mesh, Material material)
    {
        this.bag.sharedMesh = mesh;
        this.bag.material = material;
    }
    public void SetGem(Mesh mesh, Material material)
    {
        this.gem.sharedMesh = mesh;
        this.gem.material = material;
    }
    public void SetScarf(Mesh mesh, Material material)
    {
        this.scarf.sharedMesh = mesh;
        this.scarf.material = material;
    }
    public void SetWeapon(Mesh mesh, Material material)
    {
        this.weapon.sharedMesh = mesh;
        this.weapon.material = material;
    }

}
