$(function () {
    $('.material-rate-chart').each(function () {
        echarts.init(this).setOption({
            tooltip: { trigger: 'item', formatter: '{b}: {d}%' },
            series: [{ type: 'pie', radius: '70%', data: $(this).data('rows') }]
        });
    });
});
