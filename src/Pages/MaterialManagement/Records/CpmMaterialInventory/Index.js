$(function () {
    var createModal = new abp.ModalManager('/MaterialManagement/Records/CpmMaterialInventory/CreateModal');
    var editModal = new abp.ModalManager('/MaterialManagement/Records/CpmMaterialInventory/EditModal');
    var $table = $('#CpmMaterialInventoryTable');
    var dataTable = $table.DataTable({
        serverSide: true,
        searching: false,
        ordering: false,
        ajax: abp.libs.datatables.createAjax('/api/app/cpm-material-inventory', function () {
            return $('#CpmMaterialInventoryFilter').serializeFormToObject();
        }),
        columns: [
            { data: 'recordTime', render: DataTable.render.datetime() },
            { data: 'remark' },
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

    $('#NewCpmMaterialInventoryButton').on('click', function () {
        createModal.open();
    });
    $('#CpmMaterialInventoryFilter').on('change submit', function (e) {
        e.preventDefault();
        dataTable.ajax.reload();
    });
});
