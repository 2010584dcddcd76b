/*
 * Lets the player pick pets and gests into fixed slot arrays. The picks come from scrolling grids,
 * and the gest grid can be filtered by type. SetPetsGests must run first. It builds the
 * dictionaries, clears every slot, places the saved picks by their Pos, and then draws both grids
 * and the filter dropdown. Grid clicks put an entry in the first free slot, and slot clicks remove
 * it. Each change redraws the matching grid. GetSelectedPets and GetSelectedGests read the slots
 * back in slot order.
 */
using cfg;
using Game.Data;
using pellanix.assets;
using pellanix.ui;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.U2D;
using UnityEngine.UI;

public delegate void OnSaveSkillsHandle(List<PetData> pets, List<GestData> gest);

public class UISkillsSettingPanel : MonoBehaviour
{
    public DynamicGridLayoutGroup petGrid;
    public UISkillsSettingItem[] selectedPetCells;

    public DynamicGridLayoutGroup gestGrid;
    public UISkillsSettingItem[] selectedGestCells;

    public Dropdown dropdown;

    /// <summary>
    /// Keyed by TypeID and filled in SetPetsGests; Dictionary.Add throws if two inputs share a
    /// TypeID.
    /// </summary>
    private Dictionary<int, UISkillsSettingData> pets;
    private Dictionary<int, UISkillsSettingData> gests;
    private ZhaoShiTag gestFilter = ZhaoShiTag.All;

    private void Awake()
    {
        dropdown.onValueChanged.AddListener(OnDropDownValueChanged);
    }

    IEnumerator CloseFilterBtn()
    {
        yield return null;
    }

    public void SetPetsGests(IList<PetData> petValues, IList<GestData> gestValues, IList<PetData> settedPets, IList<GestData> settedGests)
    {
        pets = new Dictionary<int, UISkillsSettingData>();
        foreach (var data in petValues)
        {
            // Each entry starts unselected; the saved picks below set the flag.
            pets.Add(data.TypeID, new UISkillsSettingData { isSelected = false, data = data });
        }

        gests = new Dictionary<int, UISkillsSettingData>();
        foreach (var data in gestValues)
        {
            gests.Add(data.TypeID, new UISkillsSettingData { isSelected = false, data = data });
        }

        foreach (var cell in selectedPetCells)
        {
            cell.SetData(null);
        }

        foreach (var cell in selectedGestCells)
        {
            cell.SetData(null);
        }

        foreach(var pet in settedPets)
        {
            // 由[第一个-第三个]顺序处理后端传回来的数据
            if (pet != null)
            {
                if (pets.ContainsKey(pet.TypeID))
                {
                    var data = pets[pet.TypeID];
                    // Pos is 1-based, so Pos 1 goes to slot 0; a zero, negative or too-large Pos
                    // is skipped, and so is a TypeID missing from the owned list.
                    if (pet.Pos > 0 && pet.Pos <= selectedPetCells.Length)
                    {
                        data.isSelected = true;
                        selectedPetCells[pet.Pos - 1].SetData(data);
                    }
                }
            }
        }

        foreach (var gest in settedGests)
        {
            if (gest != null)
            {
                if (gests.ContainsKey(gest.TypeID))
                {
                    var data = gests[gest.TypeID];
                    if (gest.Pos > 0 && gest.Pos <= selectedGestCells.Length)
                    {
                        data.isSelected = true;
                        selectedGestCells[gest.Pos - 1].SetData(data);
                    }
                }
            }
        }

        UpdatePetList();
        UpdateGestList();
        SetFilterDropDown();
    }

    /// <summary>
    /// Always returns one element per slot, with null for empty slots, so list index i matches slot
    /// i.
    /// </summary>
    public List<PetData> GetSelectedPets()
    {
        List<PetData> datas = new List<PetData>();
        for(int i =0;i< selectedPetCells.Length;i++)
        {
            var cell = selectedPetCells[i];
            if (cell.GetData() != null)
            {
                datas.Add(cell.GetData().data as PetData);
            }
            else
            {
                datas.Add(null);
            }
        }
        return datas;
    }

    public List<GestData> GetSelectedGests()
    {
        List<GestData> datas = new List<GestData>();
        for (int i = 0; i < selectedGestCells.Length; i++)
        {
            var cell = selectedGestCells[i];
            if (cell.GetData() != null)
            {
                datas.Add(cell.GetData().data as GestData);
            }
            else
            {
                datas.Add(null);
            }
        }
        return datas;
    }

    #region 筛选
    public void OnClickFilterBtn(int index)
    {
    }

    #endregion

    #region 宠物选择
    /// <summary>
    /// Slots are compared by reference against the shared data object, so an already placed entry
    /// is ignored. Otherwise it takes the first empty slot, and nothing happens when every slot is
    /// full.
    /// </summary>
    public void OnClickPetListItem(UISkillsSettingItem cell)
    {
        var data = cell.GetData();
        foreach (var d in selectedPetCells)
        {
            if (d.GetData() == data)
            {
                return;
            }
        }
        for (int i = 0; i < selectedPetCells.Length; i++)
        {
            var selectedCell = selectedPetCells[i];
            if (selectedCell.GetData() == null)
            {
                data.isSelected = true;
                selectedCell.SetData(data);
                UpdatePetList();
                return;
            }
        }
    }

    /// <summary>
    /// Clears the slot and the shared flag; OnPointerClick fires only for filled slots, so data is
    /// non-null here.
    /// </summary>
    public void OnClickSelectedPetItem(UISkillsSettingItem cell)
    {
        var data = cell.GetData();
        data.isSelected = false;
        cell.SetData(null);
        UpdatePetList();
    }
    #endregion

    #region 技能选择
    public void OnClickGestListItem(UISkillsSettingItem cell)
    {
        var data = cell.GetData();
        foreach (var d in selectedGestCells)
        {
            if (d.GetData() == data)
            {
                return;
            }
        }
        for (int i = 0; i < selectedGestCells.Length; i++)
        {
            var selectedCell = selectedGestCells[i];
            if (selectedCell.GetData() == null)
            {
                data.isSelected = true;
                selectedCell.SetData(data);
                UpdateGestList();
                return;
            }
        }
    }

    public void OnClickSelectedGestItem(UISkillsSettingItem cell)
    {
        var data = cell.GetData();
        data.isSelected = false;
        cell.SetData(null);
        UpdateGestList();
    }
    #endregion

    #region 刷新列表
    private void UpdatePetList()
    {
        // Grid order follows the dictionary's enumeration of its values.
        List<UISkillsSettingData> lst = new List<UISkillsSettingData>(pets.Values);
        petGrid.SetData(lst);
    }

    private void UpdateGestList()
    {
        List<UISkillsSettingData> lst;
        if (gestFilter == ZhaoShiTag.All)
        {
            lst = new List<UISkillsSettingData>(gests.Values);
        }
        else
        {
            lst = new List<UISkillsSettingData>();
            foreach (var data in gests.Values)
            {
                // With a specific tag chosen, only gests whose Type equals that tag are shown.
                if ((data.data as GestData).Type == gestFilter)
                {
                    lst.Add(data);
                }
            }
        }
        gestGrid.SetData(lst);
    }

    private void SetFilterDropDown()
    {
        List<UnityEngine.UI.Dropdown.OptionData> sprites_list = new List<UnityEngine.UI.Dropdown.OptionData>();

        string assetPath = FilePathTools.GetSpriteAtlasPath("Icon_Skills");
        // The options are cleared at once, but new ones are added only when the atlas load calls
        // back.
        dropdown.ClearOptions();
        AssetsManager.instance.LoadAssetAsync<UnityEngine.U2D.SpriteAtlas>(assetPath, (sa) =>
        {
            // 类型
            foreach (var type in System.Enum.GetValues(typeof(ZhaoShiTag)))
            {
                // All gets no option, so option i is the (i+1)-th non-All tag in Enum.GetValues
                // order.
                if ((ZhaoShiTag)type != ZhaoShiTag.All)
                {
                    var name = GameDef.ZhaoShiTagToSkillIcon((ZhaoShiTag)type);
                    var sprite = sa.GetSprite(name);
                    var data = new Dropdown.OptionData(sprite);
                    sprites_list.Add(data);
                }
            }

            dropdown.AddOptions(sprites_list);
            // Setting value to 9 selects the tenth option; when that changes the value,
            // OnDropDownValueChanged runs and sets the filter to the tag with underlying value 10.
            dropdown.value = 9;
        });
    }

    private void OnDropDownValueChanged(int index)
    {
        // The +1 matches the option list only when All has the value 0 and the other tags run 1,
        // 2, 3 and so on, e.g. index 0 maps to tag 1.
        gestFilter = (ZhaoShiTag)(index + 1);
        UpdateGestList();
    }
    #endregion
}
