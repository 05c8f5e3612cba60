$(function () {
    var createModal = new abp.ModalManager('/MaterialManagement/Records/CpmMaterialInventoryDetail/CreateModal');
    var editModal = new abp.ModalManager('/MaterialManagement/Records/CpmMaterialInventoryDetail/EditModal');
    var $table = $('#CpmMaterialInventoryDetailTable');
    var dataTable = $table.DataTable({
        serverSide: true,
        searching: false,
        ordering: false,
        ajax: abp.libs.datatables.createAjax('/api/app/cpm-material-inventory-detail', function () {
            return $('#CpmMaterialInventoryDetailFilter').serializeFormToObject();
        }),
        columns: [
            { data: 'inventoryId' },
            { data: 'materialId' },
            { data: 'beforeCount' },
            { data: 'afterCount' },
            { data: 'count' },
            abp.libs.datatables.rowAction($table.data('edit'), function (record) {
                editModal.open({ id: record.id });
            })
        ]
    });

    createModal.onResult(function () {
        dataTable.ajax.reload();
    });
    editModal.onResult(function () {
        dataTable.ajax.reload();
    });

    $('#NewCpmMaterialInventoryDetailButton').on('click', function () {
        createModal.open();
    });
    $('#CpmMaterialInventoryDetailFilter').on('change submit', function (e) {
        e.preventDefault();
        dataTable.ajax.reload();
    });
});
