/*
 * Builds a 120-row grid in memory and checks printGrid. Its cellText rewrites the Entry Date/Time
 * column into month-first form only when the constructor flag is true. printPage, called
 * repeatedly on a bitmap's Graphics, must keep reporting more pages until every row has been
 * drawn.
 */
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace elteMex.Tests
{
    public class PrintGridTests
    {
        [Fact]
        public void PrintsRowsOverPagesWithMonthFirstDates()
        {
            DataGridView grid = new DataGridView();
            grid.AllowUserToAddRows = false;
            grid.Columns.Add("ID", "ID");
            grid.Columns.Add("Entry Date/Time (GMT)", "Entry Date/Time (GMT)");
            grid.Columns.Add("Lat", "Lat");
            for (int i = 0; i < 120; i++)
            {
                grid.Rows.Add(i.ToString(), "2026-12-10 08:15:00", "45.1234");
            }

            printGrid pGrid = new printGrid(grid, true);
            pGrid.pageHeading = "Doppler Fix Summary";
            Assert.Equal("12/10/2026 08:15:00", pGrid.cellText(grid.Rows[0].Cells[1]));
            Assert.Equal("45.1234", pGrid.cellText(grid.Rows[0].Cells[2]));
            Assert.Equal("2026-12-10 08:15:00", new printGrid(grid, false).cellText(grid.Rows[0].Cells[1]));

            int pages = 0;
            bool more = true;
            using (Bitmap bmp = new Bitmap(850, 1100))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                // The ten-page cap keeps a printPage that never returns false from looping
                // forever. The asserts then require it to finish, on the second page or later.
                while (more && pages < 10)
                {
                    g.Clear(Color.White);
                    more = pGrid.printPage(g, new Rectangle(100, 100, 650, 900));
                    pages++;
                }
            }
            Assert.False(more);
            Assert.True(pages >= 2);
        }
    }
}
