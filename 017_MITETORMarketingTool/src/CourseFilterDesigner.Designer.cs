namespace MITETOR.MarketingTool {
    partial class CourseFilterDesigner {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent() {
            components = new System.ComponentModel.Container();
            layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            checkEditUseAllProductsGenerically = new DevExpress.XtraEditors.CheckEdit();
            checkEditUseAllTarifsGenerically = new DevExpress.XtraEditors.CheckEdit();
            checkEditUseAllCoursesGenerically = new DevExpress.XtraEditors.CheckEdit();
            searchControlCourseGroupDetails = new DevExpress.XtraEditors.SearchControl();
            checkedListBoxControlCourseGroupDetails = new DevExpress.XtraEditors.CheckedListBoxControl();
            searchControlCourseGroups = new DevExpress.XtraEditors.SearchControl();
            checkedListBoxControlCourseGroups = new DevExpress.XtraEditors.CheckedListBoxControl();
            searchControlCourses = new DevExpress.XtraEditors.SearchControl();
            checkedListBoxControlCourses = new DevExpress.XtraEditors.CheckedListBoxControl();
            searchControlProducts = new DevExpress.XtraEditors.SearchControl();
            checkedListBoxControlProducts = new DevExpress.XtraEditors.CheckedListBoxControl();
            searchControlTarife = new DevExpress.XtraEditors.SearchControl();
            checkedListBoxControlTarife = new DevExpress.XtraEditors.CheckedListBoxControl();
            searchControlLocations = new DevExpress.XtraEditors.SearchControl();
            checkedListBoxControlLocations = new DevExpress.XtraEditors.CheckedListBoxControl();
            searchControlCourseCategory = new DevExpress.XtraEditors.SearchControl();
            checkedListBoxControlCourseCategory = new DevExpress.XtraEditors.CheckedListBoxControl();
            checkEditSelectAllProducts = new DevExpress.XtraEditors.CheckEdit();
            checkEditSelectAllTarife = new DevExpress.XtraEditors.CheckEdit();
            checkEditLocations = new DevExpress.XtraEditors.CheckEdit();
            checkEditSelectAllCourses = new DevExpress.XtraEditors.CheckEdit();
            checkEditSelectAllCourseGroups = new DevExpress.XtraEditors.CheckEdit();
            checkEditSelectAllCourseGroupDetails = new DevExpress.XtraEditors.CheckEdit();
            checkEditSelectAllCourseCategory = new DevExpress.XtraEditors.CheckEdit();
            checkEditUseCourseFilters = new DevExpress.XtraEditors.CheckEdit();
            layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            tarifsExpanderLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem14 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem18 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem23 = new DevExpress.XtraLayout.LayoutControlItem();
            coursesExpanderLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            tabbedControlGroup1 = new DevExpress.XtraLayout.TabbedControlGroup();
            layoutControlGroupKurspool = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem11 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem20 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem10 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlGroupCoursGroups = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem21 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlGroupCourseGroupDetails = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem22 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlGroupCategories = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem16 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItemUSeCourseFilters = new DevExpress.XtraLayout.LayoutControlItem();
            locationsExpanderLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem12 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem17 = new DevExpress.XtraLayout.LayoutControlItem();
            productsExpanderLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutControlItem13 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem15 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem19 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem24 = new DevExpress.XtraLayout.LayoutControlItem();
            courseFilterContentsBindingSource = new System.Windows.Forms.BindingSource(components);
            ((System.ComponentModel.ISupportInitialize)layoutControl1).BeginInit();
            layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)checkEditUseAllProductsGenerically.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkEditUseAllTarifsGenerically.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkEditUseAllCoursesGenerically.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)searchControlCourseGroupDetails.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkedListBoxControlCourseGroupDetails).BeginInit();
            ((System.ComponentModel.ISupportInitialize)searchControlCourseGroups.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkedListBoxControlCourseGroups).BeginInit();
            ((System.ComponentModel.ISupportInitialize)searchControlCourses.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkedListBoxControlCourses).BeginInit();
            ((System.ComponentModel.ISupportInitialize)searchControlProducts.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkedListBoxControlProducts).BeginInit();
            ((System.ComponentModel.ISupportInitialize)searchControlTarife.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkedListBoxControlTarife).BeginInit();
            ((System.ComponentModel.ISupportInitialize)searchControlLocations.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkedListBoxControlLocations).BeginInit();
            ((System.ComponentModel.ISupportInitialize)searchControlCourseCategory.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkedListBoxControlCourseCategory).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkEditSelectAllProducts.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkEditSelectAllTarife.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkEditLocations.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkEditSelectAllCourses.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkEditSelectAllCourseGroups.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkEditSelectAllCourseGroupDetails.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkEditSelectAllCourseCategory.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkEditUseCourseFilters.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroup1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)tarifsExpanderLayoutControlGroup).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem14).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem18).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem23).BeginInit();
            ((System.ComponentModel.ISupportInitialize)coursesExpanderLayoutControlGroup).BeginInit();
            ((System.ComponentModel.ISupportInitialize)tabbedControlGroup1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroupKurspool).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem11).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem20).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem10).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroupCoursGroups).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem4).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem9).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem21).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroupCourseGroupDetails).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem5).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem8).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem22).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroupCategories).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem6).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem7).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem16).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItemUSeCourseFilters).BeginInit();
            ((System.ComponentModel.ISupportInitialize)locationsExpanderLayoutControlGroup).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem12).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem17).BeginInit();
            ((System.ComponentModel.ISupportInitialize)productsExpanderLayoutControlGroup).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem13).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem15).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem19).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem24).BeginInit();
            ((System.ComponentModel.ISupportInitialize)courseFilterContentsBindingSource).BeginInit();
            SuspendLayout();
            // 
            // layoutControl1
            // 
            layoutControl1.Controls.Add(checkEditUseAllProductsGenerically);
            layoutControl1.Controls.Add(checkEditUseAllTarifsGenerically);
            layoutControl1.Controls.Add(checkEditUseAllCoursesGenerically);
            layoutControl1.Controls.Add(searchControlCourseGroupDetails);
            layoutControl1.Controls.Add(searchControlCourseGroups);
            layoutControl1.Controls.Add(searchControlCourses);
            layoutControl1.Controls.Add(searchControlProducts);
            layoutControl1.Controls.Add(searchControlTarife);
            layoutControl1.Controls.Add(searchControlLocations);
            layoutControl1.Controls.Add(searchControlCourseCategory);
            layoutControl1.Controls.Add(checkEditSelectAllProducts);
            layoutControl1.Controls.Add(checkEditSelectAllTarife);
            layoutControl1.Controls.Add(checkEditLocations);
            layoutControl1.Controls.Add(checkEditSelectAllCourses);
            layoutControl1.Controls.Add(checkEditSelectAllCourseGroups);
            layoutControl1.Controls.Add(checkEditSelectAllCourseGroupDetails);
            layoutControl1.Controls.Add(checkEditSelectAllCourseCategory);
            layoutControl1.Controls.Add(checkedListBoxControlLocations);
            layoutControl1.Controls.Add(checkedListBoxControlTarife);
            layoutControl1.Controls.Add(checkedListBoxControlProducts);
            layoutControl1.Controls.Add(checkedListBoxControlCourseGroupDetails);
            layoutControl1.Controls.Add(checkEditUseCourseFilters);
            layoutControl1.Controls.Add(checkedListBoxControlCourseCategory);
            layoutControl1.Controls.Add(checkedListBoxControlCourseGroups);
            layoutControl1.Controls.Add(checkedListBoxControlCourses);
            layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            layoutControl1.Location = new System.Drawing.Point(0, 0);
            layoutControl1.Name = "layoutControl1";
            layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(894, 350, 650, 400);
            layoutControl1.Root = layoutControlGroup1;
            layoutControl1.Size = new System.Drawing.Size(847, 651);
            layoutControl1.TabIndex = 0;
            layoutControl1.Text = "layoutControl1";
            // 
            // checkEditUseAllProductsGenerically
            // 
            checkEditUseAllProductsGenerically.Location = new System.Drawing.Point(24, 382);
            checkEditUseAllProductsGenerically.Name = "checkEditUseAllProductsGenerically";
            checkEditUseAllProductsGenerically.Properties.Caption = "Alle verwenden (inkl. zukünftiger)";
            checkEditUseAllProductsGenerically.Size = new System.Drawing.Size(799, 19);
            checkEditUseAllProductsGenerically.StyleController = layoutControl1;
            checkEditUseAllProductsGenerically.TabIndex = 44;
            checkEditUseAllProductsGenerically.CheckedChanged += useAllGenerically_CheckedChanged;
            // 
            // checkEditUseAllTarifsGenerically
            // 
            checkEditUseAllTarifsGenerically.Location = new System.Drawing.Point(12, 321);
            checkEditUseAllTarifsGenerically.Name = "checkEditUseAllTarifsGenerically";
            checkEditUseAllTarifsGenerically.Properties.Caption = "Alle verwenden (inkl. zukünftiger)";
            checkEditUseAllTarifsGenerically.Size = new System.Drawing.Size(799, 19);
            checkEditUseAllTarifsGenerically.StyleController = layoutControl1;
            checkEditUseAllTarifsGenerically.TabIndex = 43;
            checkEditUseAllTarifsGenerically.CheckedChanged += useAllGenerically_CheckedChanged;
            // 
            // checkEditUseAllCoursesGenerically
            // 
            checkEditUseAllCoursesGenerically.Location = new System.Drawing.Point(36, 100);
            checkEditUseAllCoursesGenerically.Name = "checkEditUseAllCoursesGenerically";
            checkEditUseAllCoursesGenerically.Properties.Caption = "Alle verwenden (inkl. zukünftiger)";
            checkEditUseAllCoursesGenerically.Size = new System.Drawing.Size(775, 19);
            checkEditUseAllCoursesGenerically.StyleController = layoutControl1;
            checkEditUseAllCoursesGenerically.TabIndex = 42;
            checkEditUseAllCoursesGenerically.CheckedChanged += useAllGenerically_CheckedChanged;
            // 
            // searchControlCourseGroupDetails
            // 
            searchControlCourseGroupDetails.Client = checkedListBoxControlCourseGroupDetails;
            searchControlCourseGroupDetails.Location = new System.Drawing.Point(460, 100);
            searchControlCourseGroupDetails.Name = "searchControlCourseGroupDetails";
            searchControlCourseGroupDetails.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Repository.ClearButton(), new DevExpress.XtraEditors.Repository.SearchButton() });
            searchControlCourseGroupDetails.Properties.Client = checkedListBoxControlCourseGroupDetails;
            searchControlCourseGroupDetails.Size = new System.Drawing.Size(351, 20);
            searchControlCourseGroupDetails.StyleController = layoutControl1;
            searchControlCourseGroupDetails.TabIndex = 41;
            // 
            // checkedListBoxControlCourseGroupDetails
            // 
            checkedListBoxControlCourseGroupDetails.CheckOnClick = true;
            checkedListBoxControlCourseGroupDetails.Location = new System.Drawing.Point(36, 124);
            checkedListBoxControlCourseGroupDetails.Name = "checkedListBoxControlCourseGroupDetails";
            checkedListBoxControlCourseGroupDetails.Size = new System.Drawing.Size(775, 140);
            checkedListBoxControlCourseGroupDetails.StyleController = layoutControl1;
            checkedListBoxControlCourseGroupDetails.TabIndex = 24;
            // 
            // searchControlCourseGroups
            // 
            searchControlCourseGroups.Client = checkedListBoxControlCourseGroups;
            searchControlCourseGroups.Location = new System.Drawing.Point(460, 100);
            searchControlCourseGroups.Name = "searchControlCourseGroups";
            searchControlCourseGroups.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Repository.ClearButton(), new DevExpress.XtraEditors.Repository.SearchButton() });
            searchControlCourseGroups.Properties.Client = checkedListBoxControlCourseGroups;
            searchControlCourseGroups.Size = new System.Drawing.Size(351, 20);
            searchControlCourseGroups.StyleController = layoutControl1;
            searchControlCourseGroups.TabIndex = 40;
            // 
            // checkedListBoxControlCourseGroups
            // 
            checkedListBoxControlCourseGroups.CheckOnClick = true;
            checkedListBoxControlCourseGroups.Location = new System.Drawing.Point(36, 124);
            checkedListBoxControlCourseGroups.Name = "checkedListBoxControlCourseGroups";
            checkedListBoxControlCourseGroups.Size = new System.Drawing.Size(775, 140);
            checkedListBoxControlCourseGroups.StyleController = layoutControl1;
            checkedListBoxControlCourseGroups.TabIndex = 14;
            // 
            // searchControlCourses
            // 
            searchControlCourses.Client = checkedListBoxControlCourses;
            searchControlCourses.Location = new System.Drawing.Point(460, 123);
            searchControlCourses.Name = "searchControlCourses";
            searchControlCourses.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Repository.ClearButton(), new DevExpress.XtraEditors.Repository.SearchButton() });
            searchControlCourses.Properties.Client = checkedListBoxControlCourses;
            searchControlCourses.Size = new System.Drawing.Size(351, 20);
            searchControlCourses.StyleController = layoutControl1;
            searchControlCourses.TabIndex = 39;
            // 
            // checkedListBoxControlCourses
            // 
            checkedListBoxControlCourses.CheckOnClick = true;
            checkedListBoxControlCourses.Location = new System.Drawing.Point(36, 147);
            checkedListBoxControlCourses.Margin = new System.Windows.Forms.Padding(6, 3, 3, 3);
            checkedListBoxControlCourses.Name = "checkedListBoxControlCourses";
            checkedListBoxControlCourses.Size = new System.Drawing.Size(775, 117);
            checkedListBoxControlCourses.StyleController = layoutControl1;
            checkedListBoxControlCourses.TabIndex = 13;
            // 
            // searchControlProducts
            // 
            searchControlProducts.Client = checkedListBoxControlProducts;
            searchControlProducts.Location = new System.Drawing.Point(460, 405);
            searchControlProducts.Name = "searchControlProducts";
            searchControlProducts.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Repository.ClearButton(), new DevExpress.XtraEditors.Repository.SearchButton() });
            searchControlProducts.Properties.Client = checkedListBoxControlProducts;
            searchControlProducts.Size = new System.Drawing.Size(363, 20);
            searchControlProducts.StyleController = layoutControl1;
            searchControlProducts.TabIndex = 38;
            // 
            // checkedListBoxControlProducts
            // 
            checkedListBoxControlProducts.CheckOnClick = true;
            checkedListBoxControlProducts.Location = new System.Drawing.Point(24, 429);
            checkedListBoxControlProducts.Name = "checkedListBoxControlProducts";
            checkedListBoxControlProducts.Size = new System.Drawing.Size(799, 198);
            checkedListBoxControlProducts.StyleController = layoutControl1;
            checkedListBoxControlProducts.TabIndex = 25;
            // 
            // searchControlTarife
            // 
            searchControlTarife.Client = checkedListBoxControlTarife;
            searchControlTarife.Location = new System.Drawing.Point(448, 345);
            searchControlTarife.Name = "searchControlTarife";
            searchControlTarife.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Repository.ClearButton(), new DevExpress.XtraEditors.Repository.SearchButton() });
            searchControlTarife.Properties.Client = checkedListBoxControlTarife;
            searchControlTarife.Size = new System.Drawing.Size(363, 20);
            searchControlTarife.StyleController = layoutControl1;
            searchControlTarife.TabIndex = 37;
            // 
            // checkedListBoxControlTarife
            // 
            checkedListBoxControlTarife.CheckOnClick = true;
            checkedListBoxControlTarife.Location = new System.Drawing.Point(12, 369);
            checkedListBoxControlTarife.Name = "checkedListBoxControlTarife";
            checkedListBoxControlTarife.Size = new System.Drawing.Size(799, 444);
            checkedListBoxControlTarife.StyleController = layoutControl1;
            checkedListBoxControlTarife.TabIndex = 26;
            // 
            // searchControlLocations
            // 
            searchControlLocations.Client = checkedListBoxControlLocations;
            searchControlLocations.Location = new System.Drawing.Point(448, 292);
            searchControlLocations.Name = "searchControlLocations";
            searchControlLocations.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Repository.ClearButton(), new DevExpress.XtraEditors.Repository.SearchButton() });
            searchControlLocations.Properties.Client = checkedListBoxControlLocations;
            searchControlLocations.Size = new System.Drawing.Size(363, 20);
            searchControlLocations.StyleController = layoutControl1;
            searchControlLocations.TabIndex = 36;
            // 
            // checkedListBoxControlLocations
            // 
            checkedListBoxControlLocations.CheckOnClick = true;
            checkedListBoxControlLocations.Location = new System.Drawing.Point(12, 316);
            checkedListBoxControlLocations.Name = "checkedListBoxControlLocations";
            checkedListBoxControlLocations.Size = new System.Drawing.Size(799, 442);
            checkedListBoxControlLocations.StyleController = layoutControl1;
            checkedListBoxControlLocations.TabIndex = 27;
            // 
            // searchControlCourseCategory
            // 
            searchControlCourseCategory.Client = checkedListBoxControlCourseCategory;
            searchControlCourseCategory.Location = new System.Drawing.Point(460, 100);
            searchControlCourseCategory.Name = "searchControlCourseCategory";
            searchControlCourseCategory.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Repository.ClearButton(), new DevExpress.XtraEditors.Repository.SearchButton() });
            searchControlCourseCategory.Properties.Client = checkedListBoxControlCourseCategory;
            searchControlCourseCategory.Size = new System.Drawing.Size(351, 20);
            searchControlCourseCategory.StyleController = layoutControl1;
            searchControlCourseCategory.TabIndex = 35;
            // 
            // checkedListBoxControlCourseCategory
            // 
            checkedListBoxControlCourseCategory.CheckOnClick = true;
            checkedListBoxControlCourseCategory.Location = new System.Drawing.Point(36, 124);
            checkedListBoxControlCourseCategory.Name = "checkedListBoxControlCourseCategory";
            checkedListBoxControlCourseCategory.Size = new System.Drawing.Size(775, 140);
            checkedListBoxControlCourseCategory.StyleController = layoutControl1;
            checkedListBoxControlCourseCategory.TabIndex = 16;
            // 
            // checkEditSelectAllProducts
            // 
            checkEditSelectAllProducts.Location = new System.Drawing.Point(27, 405);
            checkEditSelectAllProducts.Name = "checkEditSelectAllProducts";
            checkEditSelectAllProducts.Properties.Caption = "Alle auswählen";
            checkEditSelectAllProducts.Size = new System.Drawing.Size(394, 19);
            checkEditSelectAllProducts.StyleController = layoutControl1;
            checkEditSelectAllProducts.TabIndex = 34;
            checkEditSelectAllProducts.CheckedChanged += selectAllCheckEdit_CheckedChanged;
            // 
            // checkEditSelectAllTarife
            // 
            checkEditSelectAllTarife.Location = new System.Drawing.Point(12, 345);
            checkEditSelectAllTarife.Name = "checkEditSelectAllTarife";
            checkEditSelectAllTarife.Properties.Caption = "Alle auswählen";
            checkEditSelectAllTarife.Size = new System.Drawing.Size(397, 19);
            checkEditSelectAllTarife.StyleController = layoutControl1;
            checkEditSelectAllTarife.TabIndex = 33;
            checkEditSelectAllTarife.CheckedChanged += selectAllCheckEdit_CheckedChanged;
            // 
            // checkEditLocations
            // 
            checkEditLocations.Location = new System.Drawing.Point(12, 292);
            checkEditLocations.Name = "checkEditLocations";
            checkEditLocations.Properties.Caption = "Alle auswählen";
            checkEditLocations.Size = new System.Drawing.Size(397, 19);
            checkEditLocations.StyleController = layoutControl1;
            checkEditLocations.TabIndex = 32;
            checkEditLocations.CheckedChanged += selectAllCheckEdit_CheckedChanged;
            // 
            // checkEditSelectAllCourses
            // 
            checkEditSelectAllCourses.Location = new System.Drawing.Point(36, 123);
            checkEditSelectAllCourses.Name = "checkEditSelectAllCourses";
            checkEditSelectAllCourses.Properties.Caption = "Alle auswählen";
            checkEditSelectAllCourses.Size = new System.Drawing.Size(385, 19);
            checkEditSelectAllCourses.StyleController = layoutControl1;
            checkEditSelectAllCourses.TabIndex = 31;
            checkEditSelectAllCourses.CheckedChanged += selectAllCheckEdit_CheckedChanged;
            // 
            // checkEditSelectAllCourseGroups
            // 
            checkEditSelectAllCourseGroups.Location = new System.Drawing.Point(36, 100);
            checkEditSelectAllCourseGroups.Name = "checkEditSelectAllCourseGroups";
            checkEditSelectAllCourseGroups.Properties.Caption = "Alle auswählen";
            checkEditSelectAllCourseGroups.Size = new System.Drawing.Size(385, 19);
            checkEditSelectAllCourseGroups.StyleController = layoutControl1;
            checkEditSelectAllCourseGroups.TabIndex = 30;
            checkEditSelectAllCourseGroups.CheckedChanged += selectAllCheckEdit_CheckedChanged;
            // 
            // checkEditSelectAllCourseGroupDetails
            // 
            checkEditSelectAllCourseGroupDetails.Location = new System.Drawing.Point(36, 100);
            checkEditSelectAllCourseGroupDetails.Name = "checkEditSelectAllCourseGroupDetails";
            checkEditSelectAllCourseGroupDetails.Properties.Caption = "Alle auswählen";
            checkEditSelectAllCourseGroupDetails.Size = new System.Drawing.Size(385, 19);
            checkEditSelectAllCourseGroupDetails.StyleController = layoutControl1;
            checkEditSelectAllCourseGroupDetails.TabIndex = 29;
            checkEditSelectAllCourseGroupDetails.CheckedChanged += selectAllCheckEdit_CheckedChanged;
            // 
            // checkEditSelectAllCourseCategory
            // 
            checkEditSelectAllCourseCategory.Location = new System.Drawing.Point(36, 100);
            checkEditSelectAllCourseCategory.Name = "checkEditSelectAllCourseCategory";
            checkEditSelectAllCourseCategory.Properties.Caption = "Alle auswählen";
            checkEditSelectAllCourseCategory.Size = new System.Drawing.Size(385, 19);
            checkEditSelectAllCourseCategory.StyleController = layoutControl1;
            checkEditSelectAllCourseCategory.TabIndex = 28;
            checkEditSelectAllCourseCategory.CheckedChanged += selectAllCheckEdit_CheckedChanged;
            // 
            // checkEditUseCourseFilters
            // 
            checkEditUseCourseFilters.Location = new System.Drawing.Point(24, 44);
            checkEditUseCourseFilters.Name = "checkEditUseCourseFilters";
            checkEditUseCourseFilters.Properties.Caption = "Nutze Kursfilter";
            checkEditUseCourseFilters.Size = new System.Drawing.Size(799, 19);
            checkEditUseCourseFilters.StyleController = layoutControl1;
            checkEditUseCourseFilters.TabIndex = 18;
            checkEditUseCourseFilters.CheckedChanged += checkEditUseCourseFilters_CheckedChanged;
            // 
            // layoutControlGroup1
            // 
            layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            layoutControlGroup1.GroupBordersVisible = false;
            layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { tarifsExpanderLayoutControlGroup, coursesExpanderLayoutControlGroup, locationsExpanderLayoutControlGroup, productsExpanderLayoutControlGroup });
            layoutControlGroup1.Name = "Root";
            layoutControlGroup1.Size = new System.Drawing.Size(847, 651);
            layoutControlGroup1.TextVisible = false;
            // 
            // tarifsExpanderLayoutControlGroup
            // 
            tarifsExpanderLayoutControlGroup.ExpandButtonVisible = true;
            tarifsExpanderLayoutControlGroup.Expanded = false;
            tarifsExpanderLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { layoutControlItem1, layoutControlItem14, layoutControlItem18, layoutControlItem23 });
            tarifsExpanderLayoutControlGroup.Location = new System.Drawing.Point(0, 309);
            tarifsExpanderLayoutControlGroup.Name = "tarifsExpanderLayoutControlGroup";
            tarifsExpanderLayoutControlGroup.Size = new System.Drawing.Size(827, 29);
            tarifsExpanderLayoutControlGroup.Text = "Tarife";
            // 
            // layoutControlItem1
            // 
            layoutControlItem1.Control = checkedListBoxControlTarife;
            layoutControlItem1.Location = new System.Drawing.Point(0, 48);
            layoutControlItem1.Name = "layoutControlItem1";
            layoutControlItem1.Size = new System.Drawing.Size(803, 448);
            layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem14
            // 
            layoutControlItem14.Control = checkEditSelectAllTarife;
            layoutControlItem14.Location = new System.Drawing.Point(0, 24);
            layoutControlItem14.Name = "layoutControlItem14";
            layoutControlItem14.Size = new System.Drawing.Size(401, 24);
            layoutControlItem14.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem14.TextVisible = false;
            // 
            // layoutControlItem18
            // 
            layoutControlItem18.Control = searchControlTarife;
            layoutControlItem18.Location = new System.Drawing.Point(401, 24);
            layoutControlItem18.Name = "layoutControlItem18";
            layoutControlItem18.Size = new System.Drawing.Size(402, 24);
            layoutControlItem18.Text = "Suche";
            layoutControlItem18.TextSize = new System.Drawing.Size(31, 13);
            // 
            // layoutControlItem23
            // 
            layoutControlItem23.Control = checkEditUseAllTarifsGenerically;
            layoutControlItem23.Location = new System.Drawing.Point(0, 0);
            layoutControlItem23.Name = "layoutControlItem23";
            layoutControlItem23.Size = new System.Drawing.Size(803, 24);
            layoutControlItem23.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem23.TextVisible = false;
            // 
            // coursesExpanderLayoutControlGroup
            // 
            coursesExpanderLayoutControlGroup.ExpandButtonVisible = true;
            coursesExpanderLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { tabbedControlGroup1, layoutControlItemUSeCourseFilters });
            coursesExpanderLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
            coursesExpanderLayoutControlGroup.Name = "coursesExpanderLayoutControlGroup";
            coursesExpanderLayoutControlGroup.Size = new System.Drawing.Size(827, 280);
            coursesExpanderLayoutControlGroup.Text = "Kursfilter";
            // 
            // tabbedControlGroup1
            // 
            tabbedControlGroup1.Location = new System.Drawing.Point(0, 23);
            tabbedControlGroup1.Name = "tabbedControlGroup1";
            tabbedControlGroup1.SelectedTabPage = layoutControlGroupKurspool;
            tabbedControlGroup1.Size = new System.Drawing.Size(803, 213);
            tabbedControlGroup1.TabPages.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { layoutControlGroupKurspool, layoutControlGroupCoursGroups, layoutControlGroupCourseGroupDetails, layoutControlGroupCategories });
            // 
            // layoutControlGroupKurspool
            // 
            layoutControlGroupKurspool.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { layoutControlItem3, layoutControlItem11, layoutControlItem20, layoutControlItem10 });
            layoutControlGroupKurspool.Location = new System.Drawing.Point(0, 0);
            layoutControlGroupKurspool.Name = "layoutControlGroupKurspool";
            layoutControlGroupKurspool.Size = new System.Drawing.Size(779, 168);
            layoutControlGroupKurspool.Text = "Kursarten";
            // 
            // layoutControlItem3
            // 
            layoutControlItem3.Control = checkedListBoxControlCourses;
            layoutControlItem3.Location = new System.Drawing.Point(0, 47);
            layoutControlItem3.Name = "layoutControlItem3";
            layoutControlItem3.Size = new System.Drawing.Size(779, 121);
            layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem3.TextVisible = false;
            // 
            // layoutControlItem11
            // 
            layoutControlItem11.Control = checkEditSelectAllCourses;
            layoutControlItem11.Location = new System.Drawing.Point(0, 23);
            layoutControlItem11.Name = "layoutControlItem11";
            layoutControlItem11.Size = new System.Drawing.Size(389, 24);
            layoutControlItem11.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem11.TextVisible = false;
            // 
            // layoutControlItem20
            // 
            layoutControlItem20.Control = searchControlCourses;
            layoutControlItem20.Location = new System.Drawing.Point(389, 23);
            layoutControlItem20.Name = "layoutControlItem20";
            layoutControlItem20.Size = new System.Drawing.Size(390, 24);
            layoutControlItem20.Text = "Suche";
            layoutControlItem20.TextSize = new System.Drawing.Size(31, 13);
            // 
            // layoutControlItem10
            // 
            layoutControlItem10.Control = checkEditUseAllCoursesGenerically;
            layoutControlItem10.Location = new System.Drawing.Point(0, 0);
            layoutControlItem10.Name = "layoutControlItem10";
            layoutControlItem10.Size = new System.Drawing.Size(779, 23);
            layoutControlItem10.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem10.TextVisible = false;
            // 
            // layoutControlGroupCoursGroups
            // 
            layoutControlGroupCoursGroups.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { layoutControlItem4, layoutControlItem9, layoutControlItem21 });
            layoutControlGroupCoursGroups.Location = new System.Drawing.Point(0, 0);
            layoutControlGroupCoursGroups.Name = "layoutControlGroupCoursGroups";
            layoutControlGroupCoursGroups.Size = new System.Drawing.Size(779, 168);
            layoutControlGroupCoursGroups.Text = "Kursgruppen";
            // 
            // layoutControlItem4
            // 
            layoutControlItem4.Control = checkedListBoxControlCourseGroups;
            layoutControlItem4.Location = new System.Drawing.Point(0, 24);
            layoutControlItem4.Name = "layoutControlItem4";
            layoutControlItem4.Size = new System.Drawing.Size(779, 144);
            layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem4.TextVisible = false;
            // 
            // layoutControlItem9
            // 
            layoutControlItem9.Control = checkEditSelectAllCourseGroups;
            layoutControlItem9.Location = new System.Drawing.Point(0, 0);
            layoutControlItem9.Name = "layoutControlItem9";
            layoutControlItem9.Size = new System.Drawing.Size(389, 24);
            layoutControlItem9.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem9.TextVisible = false;
            // 
            // layoutControlItem21
            // 
            layoutControlItem21.Control = searchControlCourseGroups;
            layoutControlItem21.Location = new System.Drawing.Point(389, 0);
            layoutControlItem21.Name = "layoutControlItem21";
            layoutControlItem21.Size = new System.Drawing.Size(390, 24);
            layoutControlItem21.Text = "Suche";
            layoutControlItem21.TextSize = new System.Drawing.Size(31, 13);
            // 
            // layoutControlGroupCourseGroupDetails
            // 
            layoutControlGroupCourseGroupDetails.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { layoutControlItem5, layoutControlItem8, layoutControlItem22 });
            layoutControlGroupCourseGroupDetails.Location = new System.Drawing.Point(0, 0);
            layoutControlGroupCourseGroupDetails.Name = "layoutControlGroupCourseGroupDetails";
            layoutControlGroupCourseGroupDetails.Size = new System.Drawing.Size(779, 168);
            layoutControlGroupCourseGroupDetails.Text = "Kursgruppen (Details)";
            // 
            // layoutControlItem5
            // 
            layoutControlItem5.Control = checkedListBoxControlCourseGroupDetails;
            layoutControlItem5.Location = new System.Drawing.Point(0, 24);
            layoutControlItem5.Name = "layoutControlItem5";
            layoutControlItem5.Size = new System.Drawing.Size(779, 144);
            layoutControlItem5.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem5.TextVisible = false;
            // 
            // layoutControlItem8
            // 
            layoutControlItem8.Control = checkEditSelectAllCourseGroupDetails;
            layoutControlItem8.Location = new System.Drawing.Point(0, 0);
            layoutControlItem8.Name = "layoutControlItem8";
            layoutControlItem8.Size = new System.Drawing.Size(389, 24);
            layoutControlItem8.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem8.TextVisible = false;
            // 
            // layoutControlItem22
            // 
            layoutControlItem22.Control = searchControlCourseGroupDetails;
            layoutControlItem22.Location = new System.Drawing.Point(389, 0);
            layoutControlItem22.Name = "layoutControlItem22";
            layoutControlItem22.Size = new System.Drawing.Size(390, 24);
            layoutControlItem22.Text = "Suche";
            layoutControlItem22.TextSize = new System.Drawing.Size(31, 13);
            // 
            // layoutControlGroupCategories
            // 
            layoutControlGroupCategories.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { layoutControlItem6, layoutControlItem7, layoutControlItem16 });
            layoutControlGroupCategories.Location = new System.Drawing.Point(0, 0);
            layoutControlGroupCategories.Name = "layoutControlGroupCategories";
            layoutControlGroupCategories.Size = new System.Drawing.Size(779, 168);
            layoutControlGroupCategories.Text = "Kategorien";
            // 
            // layoutControlItem6
            // 
            layoutControlItem6.Control = checkedListBoxControlCourseCategory;
            layoutControlItem6.Location = new System.Drawing.Point(0, 24);
            layoutControlItem6.Name = "layoutControlItem6";
            layoutControlItem6.Size = new System.Drawing.Size(779, 144);
            layoutControlItem6.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem6.TextVisible = false;
            // 
            // layoutControlItem7
            // 
            layoutControlItem7.Control = checkEditSelectAllCourseCategory;
            layoutControlItem7.Location = new System.Drawing.Point(0, 0);
            layoutControlItem7.Name = "layoutControlItem7";
            layoutControlItem7.Size = new System.Drawing.Size(389, 24);
            layoutControlItem7.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem7.TextVisible = false;
            // 
            // layoutControlItem16
            // 
            layoutControlItem16.Control = searchControlCourseCategory;
            layoutControlItem16.Location = new System.Drawing.Point(389, 0);
            layoutControlItem16.Name = "layoutControlItem16";
            layoutControlItem16.Size = new System.Drawing.Size(390, 24);
            layoutControlItem16.Text = "Suche";
            layoutControlItem16.TextSize = new System.Drawing.Size(31, 13);
            // 
            // layoutControlItemUSeCourseFilters
            // 
            layoutControlItemUSeCourseFilters.Control = checkEditUseCourseFilters;
            layoutControlItemUSeCourseFilters.Location = new System.Drawing.Point(0, 0);
            layoutControlItemUSeCourseFilters.Name = "layoutControlItemUSeCourseFilters";
            layoutControlItemUSeCourseFilters.Size = new System.Drawing.Size(803, 23);
            layoutControlItemUSeCourseFilters.Text = "Nutze Kursfilter";
            layoutControlItemUSeCourseFilters.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItemUSeCourseFilters.TextVisible = false;
            // 
            // locationsExpanderLayoutControlGroup
            // 
            locationsExpanderLayoutControlGroup.CustomizationFormText = "layoutControlGromodeupLocationsN";
            locationsExpanderLayoutControlGroup.ExpandButtonVisible = true;
            locationsExpanderLayoutControlGroup.Expanded = false;
            locationsExpanderLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { layoutControlItem2, layoutControlItem12, layoutControlItem17 });
            locationsExpanderLayoutControlGroup.Location = new System.Drawing.Point(0, 280);
            locationsExpanderLayoutControlGroup.Name = "locationsExpanderLayoutControlGroup";
            locationsExpanderLayoutControlGroup.Size = new System.Drawing.Size(827, 29);
            locationsExpanderLayoutControlGroup.Text = "Standorte";
            // 
            // layoutControlItem2
            // 
            layoutControlItem2.Control = checkedListBoxControlLocations;
            layoutControlItem2.Location = new System.Drawing.Point(0, 24);
            layoutControlItem2.Name = "layoutControlItem2";
            layoutControlItem2.Size = new System.Drawing.Size(803, 446);
            layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem2.TextVisible = false;
            // 
            // layoutControlItem12
            // 
            layoutControlItem12.Control = checkEditLocations;
            layoutControlItem12.Location = new System.Drawing.Point(0, 0);
            layoutControlItem12.Name = "layoutControlItem12";
            layoutControlItem12.Size = new System.Drawing.Size(401, 24);
            layoutControlItem12.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem12.TextVisible = false;
            // 
            // layoutControlItem17
            // 
            layoutControlItem17.Control = searchControlLocations;
            layoutControlItem17.Location = new System.Drawing.Point(401, 0);
            layoutControlItem17.Name = "layoutControlItem17";
            layoutControlItem17.Size = new System.Drawing.Size(402, 24);
            layoutControlItem17.Text = "Suche";
            layoutControlItem17.TextSize = new System.Drawing.Size(31, 13);
            // 
            // productsExpanderLayoutControlGroup
            // 
            productsExpanderLayoutControlGroup.ExpandButtonVisible = true;
            productsExpanderLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { layoutControlItem13, layoutControlItem15, layoutControlItem19, layoutControlItem24 });
            productsExpanderLayoutControlGroup.Location = new System.Drawing.Point(0, 338);
            productsExpanderLayoutControlGroup.Name = "productsExpanderLayoutControlGroup";
            productsExpanderLayoutControlGroup.Size = new System.Drawing.Size(827, 293);
            productsExpanderLayoutControlGroup.Text = "Produkte";
            // 
            // layoutControlItem13
            // 
            layoutControlItem13.Control = checkedListBoxControlProducts;
            layoutControlItem13.Location = new System.Drawing.Point(0, 47);
            layoutControlItem13.Name = "layoutControlItem13";
            layoutControlItem13.Size = new System.Drawing.Size(803, 202);
            layoutControlItem13.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem13.TextVisible = false;
            // 
            // layoutControlItem15
            // 
            layoutControlItem15.Control = checkEditSelectAllProducts;
            layoutControlItem15.Location = new System.Drawing.Point(0, 23);
            layoutControlItem15.Name = "layoutControlItem15";
            layoutControlItem15.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 2, 2, 2);
            layoutControlItem15.Size = new System.Drawing.Size(401, 24);
            layoutControlItem15.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem15.TextVisible = false;
            // 
            // layoutControlItem19
            // 
            layoutControlItem19.Control = searchControlProducts;
            layoutControlItem19.Location = new System.Drawing.Point(401, 23);
            layoutControlItem19.Name = "layoutControlItem19";
            layoutControlItem19.Size = new System.Drawing.Size(402, 24);
            layoutControlItem19.Text = "Suche";
            layoutControlItem19.TextSize = new System.Drawing.Size(31, 13);
            // 
            // layoutControlItem24
            // 
            layoutControlItem24.Control = checkEditUseAllProductsGenerically;
            layoutControlItem24.Location = new System.Drawing.Point(0, 0);
            layoutControlItem24.Name = "layoutControlItem24";
            layoutControlItem24.Size = new System.Drawing.Size(803, 23);
            layoutControlItem24.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem24.TextVisible = false;
            // 
            // courseFilterContentsBindingSource
            // 
            courseFilterContentsBindingSource.DataSource = typeof(CourseFilterContents);
            // 
            // CourseFilterDesigner
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            Controls.Add(layoutControl1);
            Name = "CourseFilterDesigner";
            Size = new System.Drawing.Size(847, 651);
            ((System.ComponentModel.ISupportInitialize)layoutControl1).EndInit();
            layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)checkEditUseAllProductsGenerically.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkEditUseAllTarifsGenerically.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkEditUseAllCoursesGenerically.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)searchControlCourseGroupDetails.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkedListBoxControlCourseGroupDetails).EndInit();
            ((System.ComponentModel.ISupportInitialize)searchControlCourseGroups.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkedListBoxControlCourseGroups).EndInit();
            ((System.ComponentModel.ISupportInitialize)searchControlCourses.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkedListBoxControlCourses).EndInit();
            ((System.ComponentModel.ISupportInitialize)searchControlProducts.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkedListBoxControlProducts).EndInit();
            ((System.ComponentModel.ISupportInitialize)searchControlTarife.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkedListBoxControlTarife).EndInit();
            ((System.ComponentModel.ISupportInitialize)searchControlLocations.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkedListBoxControlLocations).EndInit();
            ((System.ComponentModel.ISupportInitialize)searchControlCourseCategory.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkedListBoxControlCourseCategory).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkEditSelectAllProducts.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkEditSelectAllTarife.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkEditLocations.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkEditSelectAllCourses.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkEditSelectAllCourseGroups.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkEditSelectAllCourseGroupDetails.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkEditSelectAllCourseCategory.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkEditUseCourseFilters.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroup1).EndInit();
            ((System.ComponentModel.ISupportInitialize)tarifsExpanderLayoutControlGroup).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem1).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem14).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem18).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem23).EndInit();
            ((System.ComponentModel.ISupportInitialize)coursesExpanderLayoutControlGroup).EndInit();
            ((System.ComponentModel.ISupportInitialize)tabbedControlGroup1).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroupKurspool).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem3).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem11).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem20).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem10).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroupCoursGroups).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem4).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem9).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem21).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroupCourseGroupDetails).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem5).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem8).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem22).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroupCategories).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem6).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem7).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem16).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItemUSeCourseFilters).EndInit();
            ((System.ComponentModel.ISupportInitialize)locationsExpanderLayoutControlGroup).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem2).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem12).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem17).EndInit();
            ((System.ComponentModel.ISupportInitialize)productsExpanderLayoutControlGroup).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem13).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem15).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem19).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem24).EndInit();
            ((System.ComponentModel.ISupportInitialize)courseFilterContentsBindingSource).EndInit();
            ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.BindingSource courseFilterContentsBindingSource;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraEditors.CheckedListBoxControl checkedListBoxControlCourseCategory;
        private DevExpress.XtraEditors.CheckedListBoxControl checkedListBoxControlCourseGroups;
        private DevExpress.XtraEditors.CheckedListBoxControl checkedListBoxControlCourses;
        private DevExpress.XtraLayout.TabbedControlGroup tabbedControlGroup1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupKurspool;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupCoursGroups;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupCategories;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private DevExpress.XtraEditors.CheckEdit checkEditUseCourseFilters;
        private DevExpress.XtraLayout.LayoutControlGroup coursesExpanderLayoutControlGroup;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemUSeCourseFilters;
        private DevExpress.XtraEditors.CheckedListBoxControl checkedListBoxControlProducts;
        private DevExpress.XtraEditors.CheckedListBoxControl checkedListBoxControlCourseGroupDetails;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupCourseGroupDetails;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraLayout.LayoutControlGroup locationsExpanderLayoutControlGroup;
        private DevExpress.XtraEditors.CheckedListBoxControl checkedListBoxControlTarife;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraEditors.CheckedListBoxControl checkedListBoxControlLocations;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.LayoutControlGroup tarifsExpanderLayoutControlGroup;
        private DevExpress.XtraLayout.LayoutControlGroup productsExpanderLayoutControlGroup;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem13;
        private DevExpress.XtraEditors.CheckEdit checkEditSelectAllCourseCategory;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
        private DevExpress.XtraEditors.CheckEdit checkEditSelectAllCourseGroupDetails;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
        private DevExpress.XtraEditors.CheckEdit checkEditSelectAllCourses;
        private DevExpress.XtraEditors.CheckEdit checkEditSelectAllCourseGroups;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem11;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;
        private DevExpress.XtraEditors.CheckEdit checkEditLocations;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem12;
        private DevExpress.XtraEditors.CheckEdit checkEditSelectAllTarife;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem14;
        private DevExpress.XtraEditors.CheckEdit checkEditSelectAllProducts;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem15;
        private DevExpress.XtraEditors.SearchControl searchControlLocations;
        private DevExpress.XtraEditors.SearchControl searchControlCourseCategory;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem16;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem17;
        private DevExpress.XtraEditors.SearchControl searchControlProducts;
        private DevExpress.XtraEditors.SearchControl searchControlTarife;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem18;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem19;
        private DevExpress.XtraEditors.SearchControl searchControlCourseGroupDetails;
        private DevExpress.XtraEditors.SearchControl searchControlCourseGroups;
        private DevExpress.XtraEditors.SearchControl searchControlCourses;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem20;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem21;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem22;
        private DevExpress.XtraEditors.CheckEdit checkEditUseAllCoursesGenerically;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem10;
        private DevExpress.XtraEditors.CheckEdit checkEditUseAllTarifsGenerically;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem23;
        private DevExpress.XtraEditors.CheckEdit checkEditUseAllProductsGenerically;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem24;
    }
}
