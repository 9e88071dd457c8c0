/*
 * Defines plain items, a fixed catalog of three items looked up by id or by name, and an inventory
 * list on a MonoBehaviour. AddItemById builds a fresh catalog on each call and appends the entry
 * it finds, so duplicates are kept. itemsToStr is rebuilt every frame as the item names, each
 * followed by a space.
 */
using System.Collections.Generic;
using UnityEngine;

public class Item {

    public string name;
    public int id;

    public Item(string name, int id) {
        this.name = name;
        this.id = id;
    }

    public string GetName() {
        return name;
    }

    public int GetId() {
        return id;
    }

}

public class ItemManager {
    public List<Item> items;

    public ItemManager() {
        items = new List<Item> {new Item("A part of the reactor", 0), new Item("A part of the Orbiter", 1), new Item("Mars land", 2)};
    }

    public Item GetItemById(int id) {
        foreach (Item i in items)
        {
            if (i.GetId() == id)
            {
                return i;
            }
        }
        // An unknown id returns a new Item named NULL with id -1 rather than null, so AddItemById
        // appends that entry too.
        return new Item("NULL", -1);
    }

    public Item GetItemByName(string name) {
        foreach (Item i in items)
        {
            if (i.GetName() == name)
            {
                return i;
            }
        }
        return new Item("NULL", -1);
    }
}
public class Inventory : MonoBehaviour
{
    public List<Item> inv;
    public string itemsToStr;

    void Start() {
        inv = new List<Item>();
    }

    // Update is called once per frame
    void Update()
    {

        itemsToStr = "";

        foreach (Item i in inv)
        {
            // Two copies of the item with id 2 give "Mars land Mars land ", including the trailing
            // space.
            itemsToStr += i.GetName() + " ";
        }
        
    }

    public void AddItemById(int id) {
        // Each call builds a new ItemManager, so entries from separate calls are distinct objects
        // even when they share an id.
        inv.Add(new ItemManager().GetItemById(id));
    }
}
