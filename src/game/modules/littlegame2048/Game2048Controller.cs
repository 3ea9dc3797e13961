/*
 * Runs a 4x4 game of 2048: a move slides and merges every row or column toward one side and
 * records, per cell, where each tile went and where merges landed so a view can animate them. A
 * caller first calls MoveToward, reads MoveInfos to animate, then calls AfterUpdateMatrixUI, which
 * checks for a win and spawns a new tile if the move changed anything. Spawning a tile may raise
 * OnAddNode and, once the board is full, a check for remaining merges may raise OnGameOver. Board
 * state, score and the win target live in one shared instance that NewGame, StopGame and
 * RecoverPreviousState reset or replace.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace game.modules.littlegame2048
{
    public class Game2048Controller
    {
        /// <summary>
        /// Number of cells; a cell index runs 0 to 15 in row-major order, so index = row * 4 +
        /// column.
        /// </summary>
        public const int totalNum = 16;
        /// <summary>
        /// Created on first read of Instance and cleared by Dispose, so the next read builds a
        /// fresh controller.
        /// </summary>
        private static Game2048Controller instance;
        public Action OnGameWin;
        public Action OnGameOver;
        /// <summary>
        /// Raised with the cell index and value (2 or 4) of each newly spawned tile.
        /// </summary>
        public Action<int, int> OnAddNode;
        /// <summary>
        /// Indexed [row, column]; 0 marks an empty cell, and any value above 0 counts as a tile.
        /// </summary>
        private int[,] nodeMatrix = new int[4, 4];
        private int score;
        /// <summary>
        /// Set by GameWin when a tile reaches the target; WonAndContinue acts only while it is
        /// true.
        /// </summary>
        private bool b_win;
        private bool b_isPlaying;
        /// <summary>
        /// Scratch lists reused for one row or column at a time: tempCollect holds its tiles in
        /// order from the edge they slide toward, and tempMoveInfo holds each tile's position along
        /// the line (x) and its slot after merging (y).
        /// </summary>
        private List<int> tempCollect = new List<int>(4);
        /// <summary>
        /// Output of Combine: tempCombineCollect holds the merged line, and tempCombineIndexes
        /// holds the slots that received a merged tile.
        /// </summary>
        private List<int> tempCombineCollect = new List<int>(4);
        private List<int> tempCombineIndexes = new List<int>(2);
        private List<PosInfo> tempMoveInfo = new List<PosInfo>(4);
        /// <summary>
        /// Filled by CollectEmpty with empty cell indexes and read by AddNewOne, so CollectEmpty
        /// must run first.
        /// </summary>
        private List<int> emptyCollect = new List<int>(16);
        /// <summary>
        /// One entry per cell: to and needmove are written at a tile's source cell, while
        /// needcombine is written at the cell that receives the result.
        /// </summary>
        private readonly MoveInfo[] moveInfos = new MoveInfo[16];
        /// <summary>
        /// Set by the CleanUp methods to say whether the last move slid or merged anything;
        /// AfterUpdateMatrixUI spawns a tile only when it is true.
        /// </summary>
        private bool canMove = false;
        /// <summary>
        /// Tile value that counts as a win; CheckWin doubles it on each win, so it goes 2048, 4096,
        /// 8192 and so on.
        /// </summary>
        private int targetNum = 2048;
        private float probability = 0.9f;//2的概率 4的概率=1-probability
        /// <summary>
        /// Lets ClearMoveInfos skip the reset loop when nothing has written move data since the
        /// last reset.
        /// </summary>
        private bool b_isMoveInfoCleared = true;
        /// <summary>
        /// Unix epoch, used by GetTimeStamp to count seconds.
        /// </summary>
        private DateTime startTime = new DateTime(1970, 1, 1, 0, 0, 0);
        /// <summary>
        /// Builds the single controller on first access; there is no locking around the null check.
        /// </summary>
        public static Game2048Controller Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new Game2048Controller();
                }
                return instance;
            }
        }
        /// <summary>
        /// Chance that a spawned tile is 2 rather than 4; AddNewOne compares it against
        /// UnityEngine.Random.value.
        /// </summary>
        public float ProbabilityOfNumberTwo
        {
            get
            {
                return probability;
            }
            set
            {
                probability = value;
            }
        }
        public bool isPlaying
        {
            get
            {
                return b_isPlaying;
            }
        }
        /// <summary>
        /// Returns the live array itself, so its contents change with each move and reset.
        /// </summary>
        public MoveInfo[] MoveInfos
        {
            get
            {
                return moveInfos;
            }
        }
        private Game2048Controller()
        {
            // Entries are created once here and later only reset, so the array exposed by
            // MoveInfos keeps the same objects for the controller's lifetime.
            for (int i = 0; i < totalNum; i++)
            {
                moveInfos[i] = new MoveInfo();
            }
        }
        /// <summary>
        /// Drops every listener and scratch list and clears the singleton; a later Instance read
        /// builds a new controller with an empty board.
        /// </summary>
        public void Dispose()
        {
            OnGameWin = null;
            OnGameOver = null;
            OnAddNode = null;
            tempCollect.Clear();
            tempCollect = null;
            tempCombineCollect.Clear();
            tempCombineCollect = null;
            tempMoveInfo.Clear();
            tempMoveInfo = null;
            emptyCollect.Clear();
            emptyCollect = null;
            tempCombineIndexes.Clear();
            tempCombineIndexes = null;
            instance = null;
        }
        public int GetNodeValue(int index)
        {
            // Out-of-range indexes return 0, the same as an empty cell. For example, index 6 reads
            // row 1, column 2.
            if (index < 0 || index >= totalNum)
            {
                return 0;
            }
            int rowIndex = index / 4;
            int colIndex = index % 4;
            return nodeMatrix[rowIndex, colIndex];
        }
        public int GetScore()
        {
            return score;
        }
        public int GetTarget()
        {
            return targetNum;
        }
        /// <summary>
        /// 朝某个方向移动数字
        /// </summary>
        /// <param name="direction">移动方向</param>
        public void MoveToward(MoveDirection direction)
        {
            // Moves are ignored before NewGame or RecoverPreviousState, and again after StopGame.
            if (!isPlaying)
            {
                return;
            }
            // Clears the previous move's animation data so cells this move does not touch keep no
            // stale entries.
            ClearMoveInfos();
            switch (direction)
            {
                case MoveDirection.UP:
                    CleanUpVertical(true);
                    break;
                case MoveDirection.DOWN:
                    CleanUpVertical(false);
                    break;
                case MoveDirection.LEFT:
                    CleanUpHorizontal(true);
                    break;
                case MoveDirection.RIGHT:
                    CleanUpHorizontal(false);
                    break;
            }
            // Marks the move data as written, so the next ClearMoveInfos really resets it.
            b_isMoveInfoCleared = false;
        }
        /// <summary>
        /// Called after the view has finished animating a move; if nothing moved, no tile is added
        /// and game over is not checked.
        /// </summary>
        public void AfterUpdateMatrixUI()
        {
            if (!isPlaying)
            {
                return;
            }
            ClearMoveInfos();
            // CheckWin doubles targetNum when it finds a tile equal to the target, so one tile
            // reaching 2048 wins only once.
            bool _win = CheckWin();
            if (_win)
            {
                GameWin();
            }
            else if (canMove)
            {
                // A win does not reach this line; on that path a new tile appears only through
                // WonAndContinue.
                TryFindEmptyAndAddOne();
            }
        }
        /// <summary>
        /// Called by GameWin for later targets, or by outside code after OnGameWin, to clear the
        /// win flag and spawn the tile the winning move would have added.
        /// </summary>
        public void WonAndContinue()
        {
            if (!b_win)
            {
                return;
            }
            b_win = false;
            TryFindEmptyAndAddOne();
        }
        /// <summary>
        /// 新开一局
        /// </summary>
        public void NewGame()
        {
            // Init leaves b_isPlaying false, so it must be set before the two starting tiles are
            // spawned; otherwise MoveToward would still ignore input.
            Init();
            b_isPlaying = true;
            TryFindEmptyAndAddOne();
            TryFindEmptyAndAddOne();
        }
        /// <summary>
        /// Resets the board and leaves the game not playing, so moves are ignored until NewGame or
        /// RecoverPreviousState.
        /// </summary>
        public void StopGame()
        {
            Init();
        }
        /// <summary>
        /// 是否可使用道具
        /// </summary>
        public bool WhetherCanClearOne()
        {
            // True as soon as any tile exists, since ClearOne has something to remove only then.
            for (int i = 0; i < 4; i++)
            {
                for (int j = 0; j < 4; j++)
                {
                    if (nodeMatrix[i, j] > 0)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// 清除一个数字
        /// </summary>
        public void ClearOne(int index)
        {
            // Uses the same row-major index as GetNodeValue; out-of-range indexes do nothing.
            if (index < 0 || index >= totalNum)
            {
                return;
            }
            //计算下标
            int rowIndex = index / 4;
            int colIndex = index % 4;
            //清除
            int value = nodeMatrix[rowIndex, colIndex];
            nodeMatrix[rowIndex, colIndex] = 0;
            // Removing a tile of 2048 or more can lower the win target, so it is worked out again
            // from the remaining tiles.
            if (value >= 2048)
            {
                targetNum = 2048;
                // Scans row by row; each tile at or above the current target lifts it to that tile
                // times two. With tiles 2048 then 4096 the target goes 4096 and then 8192; with no
                // tile of at least 2048 left it stays 2048.
                for (int i = 0; i < 4; i++)
                {
                    for (int j = 0; j < 4; j++)
                    {
                        if (nodeMatrix[i, j] >= targetNum)
                        {
                            targetNum = nodeMatrix[i, j] * 2;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 保存这局游戏
        /// 需根据情况使用
        /// </summary>
        public void GetAllNodesValue(ref List<int> values)
        {
            // A null list is replaced, and through ref the caller receives the new one; the list
            // is then filled with 16 values in row-major order, so RecoverPreviousState can read
            // it back.
            if (values == null)
            {
                values = new List<int>();
            }
            values.Clear();
            for (int i = 0; i < 4; i++)
            {
                for (int j = 0; j < 4; j++)
                {
                    values.Add(nodeMatrix[i, j]);
                }
            }
        }
        /// <summary>
        /// 恢复游戏
        /// 需根据情况使用
        /// </summary>
        /// <param name="preScore">分数</param>
        /// <param name="values">数据</param>
        /// <param name="iswin">胜利标示</param>
        public void RecoverPreviousState(int preScore, List<int> values, bool iswin = false)
        {
            score = preScore;
            b_win = iswin;
            // Goes straight into play without Init, so values not passed in, such as canMove, stay
            // as they were.
            b_isPlaying = true;
            SetAllNodesValue(values);
            // Forces the flag to false so the ClearMoveInfos call below really resets every entry
            // instead of returning early.
            b_isMoveInfoCleared = false;
            ClearMoveInfos();
        }
        private void GameWin()
        {
            b_win = true;
            // targetNum was already doubled by CheckWin, so 4096 here means a 2048 tile was just
            // made; only this first target raises OnGameWin, and every later target continues at
            // once.
            if (targetNum == 4096)
            {
                if (OnGameWin != null)
                {
                    OnGameWin();
                }
            }
            else
            {
                WonAndContinue();
            }
        }
        /// <summary>
        /// Only raises the event; b_isPlaying stays true.
        /// </summary>
        private void GameOver()
        {
            if (OnGameOver != null)
            {
                OnGameOver();
            }
        }
        private void OnAddOneNode(int index, int value)
        {
            if (OnAddNode != null)
            {
                OnAddNode(index, value);
            }
        }
        #region 基本操作
        /// <summary>
        /// 初始化一局游戏
        /// </summary>
        private void Init()
        {
            InitNodeMatrix();
            targetNum = 2048;
            score = 0;
            b_win = false;
            b_isPlaying = false;
            // As in RecoverPreviousState, the flag is forced false so ClearMoveInfos resets every
            // entry.
            b_isMoveInfoCleared = false;
            ClearMoveInfos();
        }
        /// <summary>
        /// 添加分数
        /// </summary>
        private void AddScore(int synthesisNum)
        {
            // Called by Combine with the merged value, so merging two 8s adds 16.
            score += synthesisNum;
        }
        /// <summary>
        /// 初始化矩阵
        /// </summary>
        private void InitNodeMatrix()
        {
            for (int i = 0; i < 4; i++)
            {
                for (int j = 0; j < 4; j++)
                {
                    nodeMatrix[i, j] = 0;
                }
            }
        }
        /// <summary>
        /// 设置矩阵
        /// 可用来保存或恢复一局游戏
        /// </summary>
        private void SetAllNodesValue(List<int> values)
        {
            if (values == null)
            {
                InitNodeMatrix();
                return;
            }
            int index = 0;
            for (int i = 0; i < 4; i++)
            {
                for (int j = 0; j < 4; j++)
                {
                    // Keeps only positive even values; anything else, and any cell beyond the end
                    // of a shorter list, becomes empty. Entries past the sixteenth are not placed
                    // on the board.
                    if (index < values.Count && values[index] > 0 && values[index] % 2 == 0)
                    {
                        nodeMatrix[i, j] = values[index];
                    }
                    else
                    {
                        nodeMatrix[i, j] = 0;
                    }
                    index++;
                }
            }
            // Target is worked out with the same rule as in ClearOne, but from every entry in the
            // raw list rather than from the cells just set.
            targetNum = 2048;
            for (int i = 0; i < values.Count; i++)
            {
                if (values[i] >= targetNum)
                {
                    targetNum = values[i] * 2;
                }
            }
        }

        /// <summary>
        /// 检查空闲节点是否还有并添加新的数字
        /// </summary>
        private void TryFindEmptyAndAddOne()
        {
            // Refreshes emptyCollect, which AddNewOne reads right after.
            int empty_count = CollectEmpty();
            if (empty_count > 0)
            {
                AddNewOne();
                // With exactly one empty cell, the new tile fills the board, so game over is
                // checked right away; with no empty cell the check runs without spawning.
                if (empty_count == 1)
                {
                    CheckOver();
                }
            }
            else
            {
                CheckOver();
            }
        }
        /// <summary>
        /// 收集空闲节点
        /// </summary>
        private int CollectEmpty()
        {
            // Cells are collected in row-major order as indexes row * 4 + column.
            emptyCollect.Clear();
            for (int i = 0; i < 4; i++)
            {
                for (int j = 0; j < 4; j++)
                {
                    if (nodeMatrix[i, j] <= 0)
                    {
                        emptyCollect.Add(i * 4 + j);
                    }
                }
            }
            return emptyCollect.Count;
        }
        /// <summary>
        /// 添加新数字(2或4，概率9:1)
        /// </summary>
        private void AddNewOne()
        {
            // Range with int bounds excludes the upper bound, so any entry of emptyCollect can be
            // chosen; the caller only calls this when the list is not empty.
            int index = UnityEngine.Random.Range(0, emptyCollect.Count);
            // With probability 0.9, a random value up to 0.9 gives 2 and the rest give 4, so about
            // nine tiles in ten are 2.
            int value = UnityEngine.Random.value <= probability ? 2 : 4;
            int temp = emptyCollect[index];
            nodeMatrix[temp / 4, temp % 4] = value;
            OnAddOneNode(temp, value);
        }
        /// <summary>
        /// 检查游戏是否已经完结
        /// </summary>
        private void CheckOver()
        {
            // The loop variable i serves as a row for the left-right pair and as a column for the
            // up-down pair, so both directions are covered in one pass. It is only called when the
            // board is full, so equal cells mean two tiles that can still merge.
            for (int i = 0; i < 4; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    // Any equal neighbour pair means a merge is still possible, so the method
                    // returns without raising OnGameOver.
                    if (nodeMatrix[i, j] == nodeMatrix[i, j + 1] ||
                        nodeMatrix[j, i] == nodeMatrix[j + 1, i])
                    {
                        return;
                    }
                }
            }
            GameOver();
        }
        /// <summary>
        /// 检查满足胜利条件的数字
        /// 因为胜利之后可以继续游戏因此需要判断满足条件的数字
        /// 则数字之上是继续游戏的条件
        /// 条件判定方式：当存在目标数字的节点时胜利！
        /// </summary>
        private bool CheckWin()
        {
            for (int i = 0; i < 4; i++)
            {
                for (int j = 0; j < 4; j++)
                {
                    // Matches only the exact target value, not larger tiles, and stops at the
                    // first match.
                    if (nodeMatrix[i, j] == targetNum)
                    {
                        targetNum *= 2;
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// 合并函数
        /// 对tempCollect数组进行合并，合并的结果保存于tempCombineCollect中
        /// 若canMove为false且需要移动时，通过移动数据信息调整canMove为true。
        /// </summary>
        private void Combine()
        {
            // Example: tiles [2, 2, 4] give [4, 4] with tempCombineIndexes [0], slots (y) 0, 0 and
            // 1, and 4 added to the score. Tiles [2, 2, 2] give [4, 2], since pairs are taken from
            // the front and each tile merges at most once.
            tempCombineCollect.Clear();
            tempCombineIndexes.Clear();

            for (int i = 0; i < tempCollect.Count; )
            {
                //若两相邻节点的值一样则合并,向tempCombineCollect中存储合并的结果,i自增2
                if (i + 1 < tempCollect.Count && tempCollect[i] == tempCollect[i + 1])
                {
                    AddScore(tempCollect[i] * 2);
                    canMove = true;
                    // Both tiles of a pair get the same slot, so the move data sends them to the
                    // same cell.
                    tempMoveInfo[i].y = tempCombineCollect.Count;
                    tempMoveInfo[i + 1].y = tempCombineCollect.Count;
                    tempCombineIndexes.Add(tempCombineCollect.Count);
                    tempCombineCollect.Add(tempCollect[i] * 2);
                    i += 2;
                }
                else//若两相邻节点的值不一样则跳过本节点存储下一节点的数据，i自增1
                {
                    // A tile left alone still counts as moved if its slot differs from its old
                    // position; the CleanUp methods detect that case, since Combine sets canMove
                    // only for merges.
                    tempMoveInfo[i].y = tempCombineCollect.Count;
                    tempCombineCollect.Add(tempCollect[i]);
                    i++;
                }
            }
        }
        /// <summary>
        /// Used so a move on an empty board still sets canMove, which makes AfterUpdateMatrixUI
        /// spawn a tile.
        /// </summary>
        private bool IsAllEmpty()
        {
            for (int i = 0; i < 4; i++)
            {
                for (int j = 0; j < 4; j++)
                {
                    if (nodeMatrix[i, j] > 0)
                    {
                        return false;
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// 竖行执行合并操作
        /// </summary>
        private void CleanUpVertical(bool toUp = true)/*竖行执行合并操作*/
        {
            // On an empty board nothing is written to moveInfos, so all entries stay as
            // ClearMoveInfos left them.
            if (IsAllEmpty())
            {
                canMove = true;
                return;
            }
            else
            {
                canMove = false;
            }
            if (toUp)
            {
                //向上移动
                for (int j = 0; j < 4; j++)
                {
                    //当不知是否可移动时目标合并计算
                    if (!canMove)
                    {
                        // A column can slide up if an empty cell has a tile at or below it. The
                        // check runs only until the first such column is found; merges are
                        // detected later in Combine.
                        for (int prin = 0; prin < 3; prin++)
                        {
                            //有空位置的时候，如果后面有数，这就是可以的
                            if (nodeMatrix[prin, j] <= 0)
                            {
                                for (int k = prin; k < 4; k++)
                                {
                                    if (nodeMatrix[k, j] > 0)
                                    {
                                        canMove = true;
                                        break;
                                    }
                                }
                            }
                        }
                    }

                    // Tiles are gathered top to bottom, so slot 0 of the merged column is row 0.
                    tempCollect.Clear();
                    tempMoveInfo.Clear();
                    //收集有数据的节点
                    for (int i = 0; i < 4; i++)
                    {
                        int temp = nodeMatrix[i, j];
                        if (temp > 0)
                        {
                            tempCollect.Add(temp);
                            tempMoveInfo.Add(new PosInfo(i, i));
                        }
                    }
                    //合并
                    Combine();

                    //刷新矩阵
                    for (int i = 0; i < 4; i++)
                    {
                        if (i < tempCombineCollect.Count)
                        {
                            nodeMatrix[i, j] = tempCombineCollect[i];
                            // Marks the cell that receives a merged tile, keyed by its new row.
                            moveInfos[i * 4 + j].needcombine = tempCombineIndexes.Contains(i);
                        }
                        else
                        {
                            nodeMatrix[i, j] = 0;
                            moveInfos[i * 4 + j].needcombine = false;
                        }
                    }
                    //刷新移动数据
                    for (int i = 0; i < tempMoveInfo.Count; i++)
                    {
                        // The source cell x*4+j gets its destination row; a tile that stays put
                        // has needmove false.
                        int _index = tempMoveInfo[i].x * 4 + j;
                        moveInfos[_index].to = tempMoveInfo[i].y * 4 + j;
                        moveInfos[_index].needmove = tempMoveInfo[i].x != tempMoveInfo[i].y;
                    }
                }
            }
            else
            {
                //向下移动
                for (int j = 0; j < 4; j++)
                {
                    if (!canMove)
                    {
                        // Mirror of the upward check: a column can slide down if an empty cell has
                        // a tile at or above it.
                        for (int prin = 3; prin >= 1; prin--)
                        {
                            //有空位置的时候，如果后面有数，这就是可以的
                            if (nodeMatrix[prin, j] <= 0)
                            {
                                for (int k = prin; k >= 0; k--)
                                {
                                    if (nodeMatrix[k, j] > 0)
                                    {
                                        canMove = true;
                                        break;
                                    }
                                }
                            }
                        }
                    }

                    tempCollect.Clear();
                    tempMoveInfo.Clear();
                    //收集有数据的节点
                    for (int i = 3; i >= 0; i--)
                    {
                        // Tiles are gathered bottom to top, so slot 0 of the merged column is row
                        // 3 and slot k maps to row 3 - k.
                        int temp = nodeMatrix[i, j];
                        if (temp > 0)
                        {
                            tempCollect.Add(temp);
                            tempMoveInfo.Add(new PosInfo(i, i));
                        }
                    }
                    //合并
                    Combine();

                    //刷新矩阵
                    for (int i = 3; i >= 0; i--)
                    {
                        // Example: rows [2, 0, 2, 4] top to bottom give tiles [4, 2, 2] from row 3
                        // up, merged to [4, 4], so row 3 keeps 4, row 2 gets the merged 4 with
                        // needcombine, and rows 1 and 0 become empty.
                        if (3 - i < tempCombineCollect.Count)
                        {
                            nodeMatrix[i, j] = tempCombineCollect[3 - i];
                            moveInfos[i * 4 + j].needcombine = tempCombineIndexes.Contains(3 - i);
                        }
                        else
                        {
                            nodeMatrix[i, j] = 0;
                            moveInfos[i * 4 + j].needcombine = false;
                        }
                    }
                    //刷新移动数据
                    for (int i = 0; i < tempMoveInfo.Count; i++)
                    {
                        int _index = tempMoveInfo[i].x * 4 + j;
                        // Slot y maps back to row 3 - y; in the example above the 2 from row 0
                        // goes to row 2 with needmove true, while the tiles in rows 2 and 3 stay
                        // put.
                        moveInfos[_index].to = (3 - tempMoveInfo[i].y) * 4 + j;
                        moveInfos[_index].needmove = tempMoveInfo[i].x != (3 - tempMoveInfo[i].y);
                    }
                }
            }
        }

        /// <summary>
        /// 横行执行合并操作..
        /// 注：每四个数据放到tempCollect数组中进行合并计算。合并完成后再刷新每个数据的移动数据信息和矩阵数据信息。
        /// 合并的具体规则是：
        /// 参阅Combine()函数注释
        /// </summary>
        private void CleanUpHorizontal(bool toLeft = true)/*横行执行合并操作*/
        {
            if (IsAllEmpty())
            {
                canMove = true;
                return;
            }
            else
            {
                canMove = false;
            }
            if (toLeft)
            {
                //向左移动
                //从上到下依次遍历每行的数据
                for (int i = 0; i < 4; i++)
                {
                    // A row can slide left if an empty cell has a tile at or to its right of it;
                    // once one row proves this, the check is skipped for later rows.
                    if (!canMove)
                    {
                        //遍历每列
                        for (int prin = 0; prin < 3; prin++)
                        {
                            //遍历到的列为目标数为0，且后续列有不为0的数则可以合并
                            if (nodeMatrix[i, prin] <= 0)
                            {
                                for (int k = prin; k < 4; k++)
                                {
                                    if (nodeMatrix[i, k] > 0)
                                    {
                                        canMove = true;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    //把这一行的合并前的数据放到临时数组tempCollect中，并把移动数据信息存入临时数组tempMoveInfo
                    tempCollect.Clear();
                    tempMoveInfo.Clear();
                    for (int j = 0; j < 4; j++)
                    {
                        int temp = nodeMatrix[i, j];
                        if (temp > 0)
                        {
                            tempCollect.Add(temp);
                            tempMoveInfo.Add(new PosInfo(j, j));
                        }
                    }

                    //合并数据
                    Combine();
                    //保存计算后的数据
                    for (int j = 0; j < 4; j++)
                    {
                        if (j < tempCombineCollect.Count)
                        {
                            nodeMatrix[i, j] = tempCombineCollect[j];
                            moveInfos[i * 4 + j].needcombine = tempCombineIndexes.Contains(j);
                        }
                        else
                        {
                            nodeMatrix[i, j] = 0;
                            moveInfos[i * 4 + j].needcombine = false;
                        }
                    }
                    //计算移动数据
                    for (int j = 0; j < tempMoveInfo.Count; j++)
                    {
                        // Source and destination stay in row i, so only the column part of the
                        // index changes.
                        int _index = i * 4 + tempMoveInfo[j].x;
                        moveInfos[_index].to = i * 4 + tempMoveInfo[j].y;
                        moveInfos[_index].needmove = tempMoveInfo[j].x != tempMoveInfo[j].y;
                    }
                }
            }
            else
            {
                //向右移动
                //从上到下依次遍历每行的数据
                for (int i = 0; i < 4; i++)
                {
                    //当计算到这行的数能否移动时，
                    //遍历后续各列若目标列为0则该行可以合并
                    if (!canMove)
                    {
                        // Mirror of the left check: a row can slide right if an empty cell has a
                        // tile at or to its left.
                        for (int prin = 3; prin >= 1; prin--)
                        {
                            if (nodeMatrix[i, prin] <= 0)
                            {
                                for (int k = prin; k >= 0; k--)
                                {
                                    if (nodeMatrix[i, k] > 0)
                                    {
                                        canMove = true;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    //把这一行的合并前的数据放到临时数组tempCollect中，并把移动数据信息存入临时数组tempMoveInfo
                    tempCollect.Clear();
                    tempMoveInfo.Clear();
                    for (int j = 3; j >= 0; j--)
                    {
                        int temp = nodeMatrix[i, j];
                        if (temp > 0)
                        {
                            tempCollect.Add(temp);
                            tempMoveInfo.Add(new PosInfo(j, j));
                        }
                    }

                    //合并数据
                    Combine();
                    //保存计算后的数据
                    for (int j = 3; j >= 0; j--)
                    {
                        // Tiles were gathered right to left, so slot k lands in column 3 - k; for
                        // example, a row [4, 4, 0, 2] gives tiles [2, 4, 4], merged to [2, 8], so
                        // column 3 holds 2 and column 2 holds 8.
                        if (3 - j < tempCombineCollect.Count)
                        {
                            nodeMatrix[i, j] = tempCombineCollect[3 - j];
                            moveInfos[i * 4 + j].needcombine = tempCombineIndexes.Contains(3 - j);
                        }
                        else
                        {
                            nodeMatrix[i, j] = 0;
                            moveInfos[i * 4 + j].needcombine = false;
                        }
                    }
                    //计算移动数据
                    for (int j = 0; j < tempMoveInfo.Count; j++)
                    {
                        int _index = i * 4 + tempMoveInfo[j].x;
                        // In that example, the 4 from column 1 goes to column 2, and the 4 from
                        // column 0 also goes to column 2, where they merge.
                        moveInfos[_index].to = i * 4 + (3 - tempMoveInfo[j].y);
                        moveInfos[_index].needmove = tempMoveInfo[j].x != (3 - tempMoveInfo[j].y);
                    }
                }
            }
        }

        /// <summary>
        /// 清理移动信息
        /// </summary>
        void ClearMoveInfos()
        {
            // Skips the loop when nothing has written move data since the last reset; callers that
            // must have a full reset set the flag to false first.
            if (b_isMoveInfoCleared)
            {
                return;
            }
            for (int i = 0; i < moveInfos.Length; i++)
            {
                moveInfos[i].Reset();
            }
            b_isMoveInfoCleared = true;
        }
        #endregion
        /// <summary>
        /// 获取时间戳
        /// </summary>
        private ulong GetTimeStamp()
        {
            // Whole seconds elapsed since the epoch, measured against the current UTC time.
            return Convert.ToUInt64((DateTime.UtcNow - startTime).TotalSeconds);
        }
    }
}
