/*
 * Checks that SuperList builds one cell per data item from its child template and hides the
 * template. It also checks that a click reports the cell's index and data and marks that cell
 * selected, and that new data rebuilds the cells with the selection cleared.
 */
using System.Collections.Generic;
using Assets.Scripts.lib.superList;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

namespace Game.Tests.Framework
{
    [Collection("Engine")]
    public class SuperListTests
    {
        [Fact]
        public void ListFillsOneCellPerItemAndReportsTheClickedIndex()
        {
            EngineHost.Reset();
            var listGo = new GameObject("ServerList");
            var template = new GameObject("ServerCell");
            template.transform.SetParent(listGo.transform, false);
            var list = listGo.AddComponent<SuperList>();
            // Init names the cell component type the list attaches to its cells, which the test
            // later finds with GetComponentsInChildren.
            list.Init<SuperListCell>();
            int clickedIndex = -1;
            object clickedData = null;
            list.CellClickIndexHandle = i => clickedIndex = i;
            list.CellClickHandle = d => clickedData = d;

            list.SetData(new List<string> { "zone1", "zone2", "zone3" });
            // One frame is run before the cells are counted.
            EngineHost.RunFrame();

            var cells = new List<SuperListCell>(listGo.GetComponentsInChildren<SuperListCell>());
            Assert.Equal(3, cells.Count);
            Assert.Equal(new object[] { "zone1", "zone2", "zone3" }, cells.ConvertAll(c => c.GetContainedObject()).ToArray());
            Assert.False(template.activeSelf);

            // The click is sent straight to the third cell's object through ExecuteEvents, with no
            // raycast.
            ExecuteEvents.Execute(cells[2].gameObject, new PointerEventData(EventSystem.current), ExecuteEvents.pointerClickHandler);
            Assert.Equal(2, clickedIndex);
            Assert.Equal("zone3", clickedData);
            Assert.Equal(2, list.GetSelectedIndex());
            Assert.True(cells[2].selected);
            Assert.False(cells[0].selected);

            list.SetData(new List<string> { "zone9" });
            EngineHost.RunFrame();
            // Three items shrink to one: only a single cell remains after the rebuild.
            Assert.Single(listGo.GetComponentsInChildren<SuperListCell>());
            // After the rebuild no cell is selected, so the index is back at -1.
            Assert.Equal(-1, list.GetSelectedIndex());
        }
    }
}
