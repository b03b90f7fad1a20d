/*
 * Edits an .xls workbook held in memory: the constructor loads it from path, and Visible(true)
 * writes it back to that same path. The text and fill methods act on the active sheet, addressed
 * by 1-based column and row numbers. The sheet methods copy, rename or remove sheets and move the
 * active index that those methods rely on. The fill styles are cached per colour name for the life
 * of the object. After CloseBook or Release the book is null, so any further call fails.
 */
using System.Collections.Generic;
using System.IO;

using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace CommonProcessLib.ExcelOutput
{
    /// <summary>
    /// Excel ブック（.xls）の操作。Excel の代わりに NPOI で読み書きします。
    /// 座標は 1 始まりの（列, 行）です。
    /// </summary>
    public class ExcelObject
    {
        private readonly string path;
        private HSSFWorkbook book;
        /// <summary>
        /// 色名ごとのセル・スタイル（.xls のスタイル数には上限があるため使い回す）
        /// </summary>
        private readonly Dictionary<string, ICellStyle> colorStyles = new Dictionary<string, ICellStyle>();

        /// <summary>
        /// コンストラクタ。path のブックを開きます。
        /// </summary>
        /// <param name="visible">Excel ウィンドウの表示（ウィンドウはないため未使用）</param>
        /// <param name="alerts">Excel の警告表示（ウィンドウはないため未使用）</param>
        public ExcelObject(bool visible, bool alerts, string path)
        {
            this.path = path;
            // The stream is closed as soon as the book is loaded, so the file is not held open
            // between loading and writing.
            using (var stream = new FileStream(path, FileMode.Open, FileAccess.Read))
            {
                this.book = new HSSFWorkbook(stream);
            }
        }

        private ISheet ActiveSheet
        {
            get { return this.book.GetSheetAt(this.book.ActiveSheetIndex); }
        }

        /// <summary>
        /// アクティブなシートの名前
        /// </summary>
        public string GetActivateBookName()
        {
            return this.book.GetSheetName(this.book.ActiveSheetIndex);
        }

        public void SetTextForRange(int x1, int y1, int x2, int y2, string text)
        {
            foreach (ICell cell in this.Cells(x1, y1, x2, y2))
            {
                cell.SetCellValue(text);
            }
        }

        /// <summary>
        /// 範囲を、色名（System.Drawing.Color.FromName）に最も近いパレットの色で塗りつぶします。
        /// </summary>
        public void SetColorForRange(int x1, int y1, int x2, int y2, string colorName)
        {
            ICellStyle style;
            // The first call for a colour name builds its style and later calls reuse it, so
            // repeated fills add no new styles to the book.
            if (!this.colorStyles.TryGetValue(colorName, out style))
            {
                System.Drawing.Color color = System.Drawing.Color.FromName(colorName);
                style = this.book.CreateCellStyle();
                // The palette entry closest to the RGB value is used, so two different names can
                // end up with the same fill colour.
                style.FillForegroundColor = this.book.GetCustomPalette().FindSimilarColor(color.R, color.G, color.B).Indexed;
                style.FillPattern = FillPattern.SolidForeground;
                this.colorStyles.Add(colorName, style);
            }
            foreach (ICell cell in this.Cells(x1, y1, x2, y2))
            {
                // Assigning the style replaces the cell's whole style, so any borders, fonts or
                // number formats the template had on filled cells are lost.
                cell.CellStyle = style;
            }
        }

        /// <summary>
        /// 最初のシート（テンプレート）を最後のシートの後ろにコピーし、コピーをアクティブにします。
        /// </summary>
        public void ExcelSheetCopy()
        {
            // CloneSheet appends the copy after the last sheet, which puts it at index
            // NumberOfSheets - 1; the template must still be at index 0.
            this.book.CloneSheet(0);
            this.Activate(this.book.NumberOfSheets - 1);
        }

        public void SetSheetName(string name)
        {
            this.book.SetSheetName(this.book.ActiveSheetIndex, name);
        }

        public void DeleteSheet(string name)
        {
            this.book.RemoveSheetAt(this.book.GetSheetIndex(name));
            // The first sheet becomes active again, because the old active index may have pointed
            // at the removed sheet or past the new end.
            this.Activate(0);
        }

        /// <summary>
        /// 真ならブックをファイルに書き込みます（利用者が開く日報）。
        /// </summary>
        public void Visible(bool visible)
        {
            if (visible)
            {
                // FileMode.Create truncates the file, so the workbook that was loaded is
                // overwritten in place.
                using (var stream = new FileStream(this.path, FileMode.Create, FileAccess.Write))
                {
                    this.book.Write(stream);
                }
            }
        }

        /// <summary>
        /// 書き込まずに閉じます。
        /// </summary>
        public void CloseBook()
        {
            this.book = null;
        }

        public void Release()
        {
            this.book = null;
        }

        private void Activate(int index)
        {
            this.book.SetActiveSheet(index);
            this.book.SetSelectedTab(index);
        }

        private IEnumerable<ICell> Cells(int x1, int y1, int x2, int y2)
        {
            ISheet sheet = this.ActiveSheet;
            // Both ends are included, and a reversed range yields no cells.
            for (int y = y1; y <= y2; y++)
            {
                // Rows and cells that do not exist yet are created, and the 1-based numbers become
                // NPOI's 0-based ones; for example, (2, 50) becomes row index 49 and cell index 1.
                IRow row = sheet.GetRow(y - 1) ?? sheet.CreateRow(y - 1);
                for (int x = x1; x <= x2; x++)
                {
                    yield return row.GetCell(x - 1) ?? row.CreateCell(x - 1);
                }
            }
        }
    }
}
