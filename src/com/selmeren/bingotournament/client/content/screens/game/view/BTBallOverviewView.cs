/*
 * Builds a 15-by-5 grid of number cells for balls 1 to 75, and shows or hides the mark on the cell
 * for a given number.
 */
using UnityEngine;
using com.selmeren.client.gui.ugui;
using com.selmeren.nio;
using com.selmeren.util;
using com.selmeren.util.support;

namespace com.selmeren.bingotournament.client.content.screens.game.view {
    sealed internal class BTBallOverviewView : RectTransformPanel {
        
        const int X_OFFSET = 33-30;
		const int Y_OFFSET = 11-10;
        const int COL_OFFSET = 10;
        
        const int X_MARGIN = 0;
        const int Y_MARGIN = 0;
        const int CELL_SIZE = 26;

        [SerializeField]
        private CellOverview[,] cells;
        
        [SerializeField]
        private Transform container;
		
        public static BTBallOverviewView Create(BTBallOverview presenter) {
            BTBallOverviewView view = com.selmeren.client.Env.GetPrefab2<BTBallOverviewView>("Game/balloverview");
            view.init();
            return view;
        }
        
        public void setBall(int num, bool mark) {
            // num must be between 1 and 75. The column is (num-1)/5 and the row is (num-1)%5, so
            // 17 goes to column 3, row 1.
            cells[(num-1) / 5, (num-1) % 5].ShowMark(mark);
        }
        
        private void init() {
            cells = new CellOverview[15, 5];
            
            // create cells and set offset
            float x = 0;
            for (int i = 0; i < 15; i++) {
           
                // x grows before each column is placed, so column 0 sits at 29. Columns 3, 6, 9
                // and 12 get 10 extra; for example, column 3 sits at 87+29+10 = 126.
                x += CELL_SIZE + X_OFFSET + X_MARGIN + ((i % 3 == 0 && i != 0)? COL_OFFSET : 0); // normal space + bonus
				
				float y = 0;
				for (int j = 0; j < 5; j++) {					
					// Each row steps 27 down, starting at -27.
					y -= CELL_SIZE + Y_OFFSET + Y_MARGIN;	
					
                    CellOverview cell = CellOverview.Create(this);
                    // i*5+j+1 matches the index setBall computes.
                    cell.SetNumber(i * 5 + j + 1);
                    cells[i, j] = cell;
       
                    cell.transform.SetParent(container);
                    RectTransform rect = cells[i, j].RectTransform;
                    rect.localPosition = new Vector3(
                        x,
                        y);
                }
            }
        }
    }
}
